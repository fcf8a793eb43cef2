/*
 * Shows the ore hand-in dialog for a battle NPC. _FunPanel builds the description from the current
 * scene's config and the player's own info. updateData closes the panel with a tip when nFunString
 * differs from the player's kingdom. ClickEnterStone checks the hand-in limits, then sends the
 * request and closes the panel. All three look up the config through nCrossSceneStateResp.type, so
 * that response must already be cached.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class CrossNpcPanel : Panel {

    public UILabel nDec;

    public UILabel myDec;


    /// <summary>
    /// Set from mineHandNum each time _FunPanel runs.
    /// </summary>
    int mMaxHang= 0;

    public override void _FunPanel(string funType)
    {
        var mineCfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByID(ManagerTemplate<CrossServiceBattleManager>.
            instance.nCrossSceneStateResp.type);
        var respEx = ManagerTemplate<CrossServiceBattleManager>.instance.nCrossMyInfoResp;
        mMaxHang = mineCfg.mineHandNum;

        nDec.text = "战场物质商\n";
        nDec.text += "    矿石在战场的中央位置,你可以打开小地图查看具体位置,每次上缴矿石,最低上缴数量为"+mineCfg.mineHandNum.ToString() +  
            "个,低于"+ mineCfg.mineHandNum.ToString() +"个,我可以不收,上缴矿石获得战功上限,劳逸结合嘛!\n";
        nDec.text += "    已上缴矿石:  [ffff00]" + respEx.t_stone.ToString() + "次" +"[-]" +  "\n";
        nDec.text += "    获得荣誉值:  [ffff00]" + respEx.h_stone.ToString() + "[-]"  +  "\n";
        // The merit line prints h_stone again and adds mineHandMaxHonor as its cap.
        nDec.text += "    获得战功值:  [00ff00]" + respEx.h_stone.ToString() +"[-]" + "[ffff00]" + "/"
            + mineCfg.mineHandMaxHonor.ToString() + "[-]" +  "\n";

        // Red until the ore carried reaches the minimum hand-in; for example, 4 of 5 shows red and
        // 5 of 5 shows green.
        var colorEx = "[ff0000]";

        if(respEx.stone >= mineCfg.mineHandNum)
        {
            colorEx = "[00ff00]";
        }
        myDec.text = "当前拥有矿石:  " + colorEx + respEx.stone.ToString() + "[-]" +  "[ffff00]" +"/"+
            mineCfg.mineHandNum.ToString() +"个" + "[-]";
    }

    public override void updateData(int eventId)
    {
        var mineCfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByID(ManagerTemplate<CrossServiceBattleManager>.
            instance.nCrossSceneStateResp.type);
        var respEx = ManagerTemplate<CrossServiceBattleManager>.instance.nCrossMyInfoResp;

        // nFunString is compared with the kingdom as text. On a mismatch the panel shows tip 422
        // and closes, so it stays open only when the two strings match.
        if(nFunString != respEx.kingdom.ToString())
        {
            TipsManager.ShowTip(422);
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/CrossNpPanel");
            return;
        }
    }

    public void ClickEnterStone()
    {
        var mineCfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByID(ManagerTemplate<CrossServiceBattleManager>.
            instance.nCrossSceneStateResp.type);
        var respEx = ManagerTemplate<CrossServiceBattleManager>.instance.nCrossMyInfoResp;
        // The hand-in count is checked before the ore amount. For example, a cap of 3 with t_stone
        // at 3 stops here even when enough ore is carried.
        if(mineCfg.mineHandMaxTimes <= respEx.t_stone)
        {
            TipsManager.ShowTip("你的矿石已达上缴上限，无法继续上缴");
            return;
        }
        else if(mineCfg.mineHandNum > respEx.stone)
        {
            TipsManager.ShowTip("你的矿石不足，无法上缴");
            return;
        }

        // The request has no fields set. It goes out as message 11008, and the panel closes
        // without waiting for a reply.
        var req = new NetProtocol.CrossFightMineHandReq();

        PrireLin.Managers.ProtocolManager.instance.SendMessage(11008,req);
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/CrossNpPanel");
    }
}
