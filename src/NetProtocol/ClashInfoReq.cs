/*
 * Field-less class, so only its type distinguishes this message.
 */
namespace NetProtocol
{
	public class ClashInfoReq
	{
	}
}
