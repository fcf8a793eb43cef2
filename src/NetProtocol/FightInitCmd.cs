using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 初始化
	/// </summary> 
	[CmdAttribute(20001, typeof(FightData), "初始化战斗信息")]
	public class FightInitCmd : Command
	{
	}
}
