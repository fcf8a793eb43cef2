namespace NetProtocol
{
	/// <summary>
	/// Trial entries; the field comment gives the level formula with steps at 34, 69 and 119.
	/// </summary>
	public class GodWeaponPracInfoResp
	{
		// 面板试炼信息，神兵阶级对应的等级 + MAX（（等级 - 旧等级 - 34）* 1） +MAX（（等级 - 老等级 - 69）* 2） + MAX（（等级 - 老等级 - 119） * 3）
		public GodWeaponPracInfo[] god_weapon_prac_infos;
	}
}
