/*
 * Maps attack code 20002 to FightAttackResult, which carries the frame, attacker, skill and turn
 * plus nested per-target damage records.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [CmdAttribute(20002, typeof(FightAttackResult), "攻击")]
    public class FightAttackCmd : Command
    {
    }

	public class FightAttackResult
	{
		public int frame;			
		public long atkId;		
		public int skillId;	
		public short turn;				
		/// <summary>
		/// Three levels deep: multiDamages[0].damages[1].damageDatas[0].hp is the hp of the first
		/// entry for the second target in the first group.
		/// </summary>
		public MultiAttackDamage[] multiDamages;		
	}

	public class MultiAttackDamage
	{
		public AttackDamage[] damages;
	}

	//伤害信息
	public class AttackDamage
	{
		public long target; //目标
		public AttackDamageData[] damageDatas; //伤害数据
	}

	public class AttackDamageData
	{
		public int hurtType;//伤害类型
		public int hp;//血量
		public int mp;//剩余蓝量
		public int reduction;//抵消值
	}

	/// <summary>
	/// Hurt-type codes are even numbers from 2 to 18 in steps of 2; MP and MP_BY_BUFF are separate
	/// codes.
	/// </summary>
	public class HurtType
	{
		public const int NORMAL_ATK = 2; //普通攻击
		public const int CRIT = 4; //暴击
        public const int BLOCK = 6; //格挡
		public const int SLAY = 8; //必杀
		public const int MP = 10; //蓝量
		public const int BUFF = 12; //BUFF
		public const int ADD_HP = 14; //恢复HP
		public const int DEC_HP_BY_BUFF = 16; //BUFF减HP
		public const int MP_BY_BUFF = 18; //蓝量
	}
}
