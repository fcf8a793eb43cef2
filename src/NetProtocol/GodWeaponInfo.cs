namespace NetProtocol
{
	/// <summary>
	/// One divine weapon's record; state is 0 locked, 1 activated, 2 not activated.
	/// </summary>
	public class GodWeaponInfo
	{
		// 武器配置id
		public int cfg_id;
		// 0：锁定, 1：激活, 2：未激活
		public byte state;
		// 等级
		public short lv;
		// 阶级
		public short stage;
		// 战力
		public int power;
		// 属性
		public PlayerChangeInt64[] attrs;
	}
}
