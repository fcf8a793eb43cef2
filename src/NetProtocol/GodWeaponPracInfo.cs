namespace NetProtocol
{
	/// <summary>
	/// One trial entry; last_attrs is filled only for the panel trial information.
	/// </summary>
	public class GodWeaponPracInfo
	{
		// 配置ID
		public int cfg_id;
		// 1：状态
		public byte state;
		// 战力
		public int power;
		// 现在属性
		public PlayerChangeInt64[] cur_attrs;
		// 上次属性, 面板试炼信息才有
		public PlayerChangeInt64[] last_attrs;
	}
}
