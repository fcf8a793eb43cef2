using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 开启服务器投资活动信息(金额,领取状态等)
    /// </summary>
    [Cmd(20038, typeof(OpenServerInvestStateResp), "开服投资金额")]
    class OpenServerInvestStateRespCommand : Command
    {
    }
}
