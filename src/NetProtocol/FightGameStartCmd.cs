using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 游戏开始
	/// </summary> 
	[CmdAttribute(PackageType.FIGHT_GAMESTART, null, "游戏开始")]
	public class FightGameStartCmd : Command
	{
	}
}
