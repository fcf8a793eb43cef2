/*
 * Single byte outcome code; the field comment lists its values.
 */
namespace NetProtocol
{
	public class EquipReplaceRenewResp
	{
		// 装备替换续费结果(1成功， 2失败)
		public byte result;
	}
}
