/*
 * Registers fight triggering under PackageType.TRIGGER_FIGHT with a null result type;
 * FightTriggerEntity carries dfsId and dfsType.
 */
using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// 触发战斗
	/// </summary> 
	[CmdAttribute(PackageType.TRIGGER_FIGHT, null, "触发战斗场景")]
	public class FightTriggerCmd : Command
	{
	}

	public class FightTriggerEntity
	{		
		public long dfsId;
		public byte dfsType;
	}
}
