/*
 * Declares the game-over command under literal code 20004, whose result gives the fight type,
 * outcome and ending frame.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 游戏结束
	/// </summary>
    [CmdAttribute(20004, typeof(FightGameOverResult), "游戏结束")]
    public class FightGameOverCmd : Command
    {
    }

	public class FightGameOverResult
	{
		public byte fightType;//战斗类型
		public byte fightResult;//结果
		public int frame;//结束回合数
	}
}
