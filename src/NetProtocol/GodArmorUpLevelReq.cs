/*
 * Carries just the int id of the entry to raise.
 */
namespace NetProtocol
{
	public class GodArmorUpLevelReq
	{
		// 要提升的id
		public int id;
	}
}
