using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 时装信息
    /// </summary>
    [Cmd(23002,typeof(NetProtocol.FashionInfoResp),"时装信息")]
    internal class FashionInfoRespCommand:Command
    {
    }
}
