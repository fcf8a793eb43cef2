/*
 * Wraps an array of GodWeaponInfo weapon records in one field.
 */
namespace NetProtocol
{
	public class GodWeaponInfoResp
	{
		// 武器信息
		public GodWeaponInfo[] god_weapons;
	}
}
