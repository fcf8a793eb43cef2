/*
 * No fields declared, so the request body is empty.
 */
namespace NetProtocol
{
	public class GoodsStoneOpenCellReq
	{
	}
}
