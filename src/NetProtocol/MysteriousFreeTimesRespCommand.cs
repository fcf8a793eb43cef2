using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 免费刷新次数
    /// </summary>
    [Cmd(22005, typeof(MysteriousFreeTimesResp),"免费刷新次数")]
    class MysteriousFreeTimesRespCommand : Command
    {
    }
}
