/*
 * Long gemstone id paired with a short quantity.
 */
namespace NetProtocol
{
	public class StoneIdNum
	{
		// id，宝石id
		public long id;
		// 宝石数量
		public short num;
	}
}
