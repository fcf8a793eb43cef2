namespace NetProtocol
{
	/// <summary>
	/// result 1 success, 0 power error, 2 opponent busy.
	/// </summary>
	public class ImageFightInitResp
	{
		// 0 ：攻方，1守方
		public byte type;
		// 攻击方的角色ID
		public long attackid;
		// 攻击方的角色战斗力
		public int attackcombat;
		// 防守方角色ID
		public long defenseid;
		// 防守方战斗力
		public int defensecombat;
		// 1:成功 0:战力错误 2:对手正在战斗中
		public byte result;
	}
}
