/*
 * Field-less class; the type alone identifies the message.
 */
namespace NetProtocol
{
	public class MemberDonateDayListReq
	{
	}
}
