using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    ///  商城幸运信息改变通知
    /// </summary>
    [Cmd(22004, typeof(MysteriousLuckyChangeResp),"商城幸运信息改变")]
    class MysteriousLuckyChangeRespCommand : Command
    {
    }
}
