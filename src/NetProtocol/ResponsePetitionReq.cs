/*
 * Byte choice of accept or refuse plus an int guild id.
 */
namespace NetProtocol
{
	public class ResponsePetitionReq
	{
		// 同意(0)，拒绝(1)
		public byte type;
		// 公会Id，同意加入公会则需要
		public int guild_id;
	}
}
