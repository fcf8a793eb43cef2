/*
 * Carries remaining int HP for the attacking and defending bosses.
 */
namespace NetProtocol
{
	public class GuildBossHpResp
	{
		// 攻方boss剩余血量
		public int attack_hp;
		// 守方boss剩余血量
		public int defend_hp;
	}
}
