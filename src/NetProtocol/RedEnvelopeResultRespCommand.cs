using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 使用红包
    /// </summary>
    [Cmd(20049, typeof(RedEnvelopeResultResp),"红包信息")]
    class RedEnvelopeResultRespCommand : Command
    {
    }
}
