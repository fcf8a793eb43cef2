using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 元宝刷新
    /// </summary>
    [Cmd(22002, typeof(MysteriousShopRefreshResp), "元宝刷新")]
    class MysteriousShopRefreshRespCommand : Command
    {
    }
}
