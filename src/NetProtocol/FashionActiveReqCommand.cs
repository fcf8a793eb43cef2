using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 时装激活
    /// </summary>
    [Cmd(23001,typeof(NetProtocol.FashionActiveReq),"时装激活")]
    internal class FashionActiveReqCommand : Command
    {
    }
}
