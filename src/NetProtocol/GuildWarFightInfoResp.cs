namespace NetProtocol
{
	/// <summary>
	/// War setup: guilds and bosses per side, maximum hit points per side, preparation time and
	/// fight time.
	/// </summary>
	public class GuildWarFightInfoResp
	{
		// 攻方帮派
		public int attack_guild;
		// 攻方boss
		public long attack_boss;
		// 攻方boss满血后的值
		public int attack_hp_max;
		// 守方帮派
		public int defend_guild;
		// 守方boss
		public long defend_boss;
		// 守方boss满血后的值
		public int defend_hp_max;
		// 准备阶段时间
		public int prepare_time;
		// boss战时间
		public int fight_time;
		// 攻方帮派名字
		public string attack_guild_name;
		// 守方帮派名字
		public string defend_guild_name;
	}
}
