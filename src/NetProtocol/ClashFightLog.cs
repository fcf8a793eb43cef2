namespace NetProtocol
{
	public class ClashFightLog
	{
		// 1：我是发起者 2：我是被攻击者
		public byte way;
		// 对手玩家ID
		public long opp_id;
		// 挑战是否成功 2成功 1失败 0错误
		public byte result;
		// 新的排名
		public int new_rank;
		// 时间
		public int time;
		// 1:我的排名发生了变化 0：没有发生变化.As is the rank change(0:no,1:yes)
		public byte is_rank_change;
		// 对手玩家名字
		public string opp_name;
	}
}
