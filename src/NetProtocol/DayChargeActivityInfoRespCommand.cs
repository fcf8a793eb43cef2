using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 每日充值活动详细信息
    /// </summary>
    [Cmd(20031, typeof(NetProtocol.DayChargeActivityInfoResp), "每日充值")]
    class DayChargeActivityInfoRespCommand : Command
    {
    }
}
