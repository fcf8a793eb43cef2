using PrireLin.Net.Protocol;

namespace NetProtocol
{
    /// <summary>
    /// 获取神秘商城信息
    /// </summary>
    [Cmd(22000, typeof(MysteriousShopInfoResp), "获取神秘商城信息")]
    class MysteriousShopInfoRespCommand : Command
    {
    }
}
