/*
 * Contains no fields, so an instance carries no data.
 */
namespace NetProtocol
{
	public class EvenListReq
	{
	}
}
