/*
 * No fields are declared, so the message body is empty.
 */
namespace NetProtocol
{
	public class GodArmorReq
	{
	}
}
