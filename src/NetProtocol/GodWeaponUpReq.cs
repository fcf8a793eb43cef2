/*
 * Same shape as the save request: one int configuration id.
 */
namespace NetProtocol
{
	public class GodWeaponUpReq
	{
		// cfg_id，请求升级那件武器
		public int cfg_id;
	}
}
