/*
 * Carries the new notice text as a single string.
 */
namespace NetProtocol
{
	public class GuildNoticeChangeReq
	{
		// 新公告
		public string notice;
	}
}
