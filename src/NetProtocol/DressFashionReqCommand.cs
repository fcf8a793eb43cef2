using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 穿戴
    /// </summary>
    [Cmd(23003,typeof(NetProtocol.DressFashionReq),"穿戴时装")]
   internal  class DressFashionReqCommand : Command
    {
    }
}
