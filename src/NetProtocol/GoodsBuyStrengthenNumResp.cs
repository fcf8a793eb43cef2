/*
 * Echoes the equipment id with a status byte and an error byte.
 */
namespace NetProtocol
{
	public class GoodsBuyStrengthenNumResp
	{
		// 装备唯一ID
		public long id;
		// 1成功
		public byte status;
		// 不是此装备部位或者该装备
		public byte ErrorCode;
	}
}
