using NetProtocol;
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 更新
    /// </summary> 
    [CmdAttribute(20009, typeof(FightData), "更新战斗信息")]
    public class FightUpdateCmd : Command
    {
    }
}
