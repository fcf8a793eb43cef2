/*
 * Pairs a long gemstone id with a short quantity.
 */
namespace NetProtocol
{
	public class GradualeIdNum
	{
		// id，宝石id
		public long id;
		// 宝石数量
		public short num;
	}
}
