using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 购买
    /// </summary>
    [Cmd(22003, typeof(MysteriousShopBuyResp), "购买商品")]
    class MysteriousShopBuyRespCommand : Command
    {
    }
}
