/*
 * Holds the long unique id of the equipment to unload.
 */
namespace NetProtocol
{
	public class GoodsUnloadEquipReq
	{
		// 装备唯一Id
		public long id;
	}
}
