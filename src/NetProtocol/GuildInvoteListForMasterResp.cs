/*
 * Byte list selector plus an array of InvoterInfo player entries.
 */
namespace NetProtocol
{
	public class GuildInvoteListForMasterResp
	{
		// 0玩家邀请列表，1公会邀请列表
		public byte type;
		// 玩家信息列表
		public InvoterInfo[] lists;
	}
}
