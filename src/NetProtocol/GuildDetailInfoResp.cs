/*
 * Wraps one GuildDetailInfo record in its single field.
 */
namespace NetProtocol
{
	public class GuildDetailInfoResp
	{
		public GuildDetailInfo info;
	}
}
