using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 全民乐购信息
    /// </summary>
    [Cmd(20055, typeof(NetProtocol.PeopleBuyInfoResp), "全名乐购信息")]
    class PeopleBuyInfoRespCommand : Command
    {
    }
}
