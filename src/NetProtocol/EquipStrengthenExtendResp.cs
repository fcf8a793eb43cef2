/*
 * Status field only; one byte holds the strengthen outcome code.
 */
namespace NetProtocol
{
	public class EquipStrengthenExtendResp
	{
		// 装备强化结果(1成功， 2失败)
		public byte status;
	}
}
