/*
 * Menu for a manor NPC offering a boss summon, a gift claim and an exit. Boss and gift requests
 * are sent only in stage 1 or 6, which GuildFightStage names STAGE_APPLY and STAGE_SUNDAY, and the
 * boss also needs CanEditNotice. The exit sends a transfer request built from the current NPC.
 * Each successful action ends in OnClickClose, which recycles the panel into Pool.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;


public class GuildAreaNPCPanelView : Panel
{
    public UIButton BtnClose;
    public UIButton BtnExit;
    public UIButton BtnGetGift;
    public UIButton BtnGetBoss;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(BtnExit).onClick = OnClickExit;
        Pool.GetComponent<UIEventListener>(BtnGetGift).onClick = OnClickGetGift;
        Pool.GetComponent<UIEventListener>(BtnGetBoss).onClick = OnClickBoss;
    }

    void OnClickBoss(GameObject go)
    {
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 6 || ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 1)
        {
            // Summoning needs the same permission GuildManager checks for editing the notice;
            // otherwise a permission tip shows and the panel stays open.
            if (ManagerTemplate<GuildManager>.instance.CanEditNotice())
            {
                Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_GUILD_AREA_BOSS");
                OnClickClose(null);
            }
            else
            {
                TipsManager.ShowOTTip("guild_call_boss_less_premission");
            }

        }
        else
        {
            TipsManager.ShowOTTip("guild_call_boss_time_error");
        }
    }

    void OnClickGetGift(GameObject go)
    {
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 6 ||
            ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 1)
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_GUILD_AREA_GIFT");
            OnClickClose(null);
        }
        else
        {
            TipsManager.ShowOTTip("guild_call_gift_time_error");
        }
    }

    void OnClickExit(GameObject go)
    {
        MapNpcTransferReq data = new MapNpcTransferReq();
        NpcFunction curNpcFun = ManagerTemplate<NpcManager>.instance.getCurNpcFun();
        // The transfer target is the current NPC function's extra value cast to short, sent with
        // type 1 and the NPC id as param.
        data.transfer_id = (short)curNpcFun.extra;
        data.transfer_type = 1;
        data.param = (int)ManagerTemplate<NpcManager>.instance.NpcId;
        Facade.Instance.SendNotification(NPCCommand.NAME, data, "NPC_TRANSMIT_BT");
        OnClickClose(null);
    }

    void OnClickClose(GameObject go)
    {
        Pool.Recycle(this.gameObject);
    }
}
