/*
 * No fields; the message carries no parameters.
 */
namespace NetProtocol
{
	public class GoodsDecomposeGetReq
	{
	}
}
