using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 开启服务器投资活动状态
    /// </summary>
    [Cmd(20037, typeof(NetProtocol.OpenServerInvestGlobalStateResp), "开服投资活动状态")]
    class OpenServerInvestGlobalStateRespCommand : Command
    {
    }
}
