/*
 * Empty class, so the request holds no selection data.
 */
namespace NetProtocol
{
	public class GoodsDecomposeSelectReq
	{
	}
}
