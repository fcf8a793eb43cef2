/*
 * Holds one int configuration id naming the targeted weapon.
 */
namespace NetProtocol
{
	public class GodWeaponSaveReq
	{
		// cfg_id，请求升级那件武器
		public int cfg_id;
	}
}
