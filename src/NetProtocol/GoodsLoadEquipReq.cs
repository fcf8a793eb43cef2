/*
 * Holds one long unique id of the equipment to load.
 */
namespace NetProtocol
{
	public class GoodsLoadEquipReq
	{
		// 装备唯一ID
		public long id;
	}
}
