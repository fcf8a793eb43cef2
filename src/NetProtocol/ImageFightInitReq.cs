namespace NetProtocol
{
	/// <summary>
	/// type 0 attacker, 1 defender; defenseid applies only when type is 1.
	/// </summary>
	public class ImageFightInitReq
	{
		// 0攻方， 1守方
		public byte type;
		// 当type为1时，该字段有效，为对手的角色id
		public long defenseid;
	}
}
