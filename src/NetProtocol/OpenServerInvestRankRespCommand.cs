using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 开服投资排行
    /// </summary>
    [Cmd(20039, typeof(OpenServerInvestRankResp), "开服投资排行")]
    class OpenServerInvestRankRespCommand : Command
    {
    }
}
