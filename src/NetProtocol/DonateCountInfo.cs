/*
 * Pairs a byte donation index with an int remaining count.
 */
namespace NetProtocol
{
	public class DonateCountInfo
	{
		// 捐献的序号
		public byte index;
		// 剩余捐献次数
		public int remaincount;
	}
}
