/*
 * Pairs a gift table id with a byte claim state.
 */
namespace NetProtocol
{
	public class GiftInfo
	{
		// 礼包表配置的ID并非物品配置的ID
		public int gift_id;
		// 状态（0未领取、1已领取）
		public byte state;
	}
}
