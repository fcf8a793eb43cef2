using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 时装是否隐藏
    /// </summary>
    [Cmd(23004,typeof(NetProtocol.FashionHiddenResp),"时装是否隐藏")]
    class FashionHiddenRespCommand:Command
    {
    }
}
