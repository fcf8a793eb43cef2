/*
 * One short page number, bounded to 32767 by its type.
 */
namespace NetProtocol
{
	public class GuildListReq
	{
		// 请求页码
		public short page;
	}
}
