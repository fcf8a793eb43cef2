/*
 * Data holder pairing a defender's long id with an int combat power.
 */
namespace NetProtocol
{
	public class AdInfo
	{
		// 防守方ID
		public long id;
		// 防守方战力
		public int combat;
	}
}
