using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 返回红包信息
    /// </summary>
    [Cmd(20048, typeof(RedEnvelopeInfoResp),"红包信息")]
    class RedEnvelopeInfoRespCommand : Command
    {
    }
}
