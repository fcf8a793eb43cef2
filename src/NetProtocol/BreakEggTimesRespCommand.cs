using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 红包砸蛋次数
    /// </summary>
    [Cmd(20050, typeof(BreakEggTimesResp),"砸蛋次数")]
    class BreakEggTimesRespCommand : Command
    {
    }
}
