/*
 * Returns a long sync marker and per-column gemstone inlay entries.
 */
namespace NetProtocol
{
	public class GemstoneInfoResp
	{
		// 宝石属性更新同步
		public long show_sign;
		// 宝石栏镶嵌信息
		public GemstoneColumnInfo[] gemstone_column_info;
	}
}
