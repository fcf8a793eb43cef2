namespace NetProtocol
{
	/// <summary>
	/// One boss: flags for defeated, rewarded and open, tries used and allowed, and the name of the
	/// killer's group.
	/// </summary>
	public class GuildDungeonProgress
	{
		// 位置
		public byte cfg_id;
		// boss是否被击败
		public byte is_finish;
		// 每个boss是否已经检查
		public byte is_rewarded;
		// 是否开启
		public byte is_open;
		// 已经挑战次数
		public byte enter_times;
		// 总挑战次数
		public byte total_times;
		// 帮派boss被击败家族名字
		public string killer;
	}
}
