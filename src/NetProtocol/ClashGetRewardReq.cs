/*
 * Declares no fields; an instance carries nothing beyond its type.
 */
namespace NetProtocol
{
	public class ClashGetRewardReq
	{
	}
}
