/*
 * Holds one int configuration id for the weapon to act on.
 */
namespace NetProtocol
{
	public class GodWeaponActReq
	{
		// 神兵配置id
		public int cfg_id;
	}
}
