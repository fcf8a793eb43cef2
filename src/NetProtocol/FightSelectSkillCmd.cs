/*
 * Registers skill selection under PackageType.FIGHT_SELECTSKILL with a null result type;
 * FightSelectSkillResult (attacker, skill, use count, targets) and FightSelectSkillEntity
 * (attacker, skill) sit beside it.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 选择技能
	/// </summary> 
	[CmdAttribute(PackageType.FIGHT_SELECTSKILL, null, "选择技能")]
	public class FightSelectSkillCmd : Command
	{
	}

	public class FightSelectSkillResult
	{
        public long atkId;
        public int skillId;
        public int useCount;//使用次数
        public long[] targets;//技能对象
    }

    public class FightSelectSkillEntity
    {
        public long atkId;
        public int skillId;
    }
}
