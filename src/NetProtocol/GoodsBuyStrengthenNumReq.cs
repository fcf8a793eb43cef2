/*
 * Holds the equipment's long unique id and a long strengthen type.
 */
namespace NetProtocol
{
	public class GoodsBuyStrengthenNumReq
	{
		// 装备唯一ID
		public long id;
		// 强化类型
		public long type;
	}
}
