using Config;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 福将管理器
/// </summary>
public class LuckyManager : ManagerTemplate<LuckyManager>
{
    private LuckyConfigTbl luckConfigTbl;
    private LuckyBaseConfigTplTbl luckbaseTbl;
    public LuckyConfig GetLuckyConfig(int id)
    {
        // List.Find returns null when no row has this id; the same applies to GetLuckBaseCfg for
        // type.
        return luckConfigTbl.data.Find(e => e.id == id);
    }
    public LuckyBaseConfig GetLuckBaseCfg(int type) {
        return luckbaseTbl.data.Find(e => e.type == type);
    }

    //初始
    protected override void OnInit()
    {
        luckConfigTbl = DataManager.instance.GetData<LuckyConfigTbl>(ResConfig.TPL_LUCKYCONFIG);
        luckbaseTbl = DataManager.instance.GetData<LuckyBaseConfigTplTbl>(ResConfig.TPL_LUCKYBASECONFIG);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_RoleLuckyReq, LuckyResp);//协议返回
    }
    //释放
    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_RoleLuckyReq, LuckyResp);
    }

    //返回协议
    private void LuckyResp(params System.Object[] args)
    {

        // Only a decoded reply (0 in args[0]) of a successful draw (result 0) shows the reward
        // panel; LuckyProxy tips a failed draw.
        NetProtocol.PlayerLuckyResp luckyResp = args[1] as NetProtocol.PlayerLuckyResp;
        if ((int)args[0] == 0 && luckyResp.result == 0)
            Facade.Instance.SendNotification("lucky_show_reward_panel", luckyResp);

}
}
