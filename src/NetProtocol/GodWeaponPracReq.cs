namespace NetProtocol
{
	/// <summary>
	/// Runs a trial step on cfg_id; type 0 lowers, 1 raises.
	/// </summary>
	public class GodWeaponPracReq
	{
		// 配置ID
		public int cfg_id;
		// 0 降级 1 升级
		public byte type;
	}
}
