using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 获取神秘商城幸运信息
    /// </summary>
    [Cmd(22001, typeof(MysteriousShopLuckyResp), "获取神秘商城幸运信息")]
    class MysteriousShopLuckyRespCommand : Command
    {
    }
}
