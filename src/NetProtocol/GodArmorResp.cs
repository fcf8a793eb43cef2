/*
 * Bundles a total int power value with an array of item entries.
 */
namespace NetProtocol
{
	public class GodArmorResp
	{
		// 总战力
		public int power;
		// 信息
		public GodArmorInfo[] item_infos;
	}
}
