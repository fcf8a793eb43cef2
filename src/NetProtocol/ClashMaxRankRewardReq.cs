/*
 * Has no members; sending it conveys no data besides the type.
 */
namespace NetProtocol
{
	public class ClashMaxRankRewardReq
	{
	}
}
