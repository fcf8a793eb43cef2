/*
 * Panel for a special boss event. On each _Init it hides the confirmation dialog and rebuilds from
 * the kill-special-boss response cached on ActivityManager, plus its configs. UpdateDataPlane
 * picks one of three states (ended, boss live, or waiting) and fills the reward rows. The go
 * button opens a TiShiView that is created on first use; its confirm sends a change-scene request
 * to the boss's scene. mSpecialBoss, set in UpdateDataPlane, is what both click handlers read.
 */
using UnityEngine;
using System.Collections.Generic;

using NetProtocol;
using Utility;
using Config;
using PrireLin.Managers;

public class BloodBossActView : Panel
{
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UILabel nBossName;
    public UITexture nNoneMTex;
    public TextureAssetLoader nLoadTex;
    public BloodBossItem nBossItem;
    
    /// <summary>
    /// Null when boss_id is 0 or no configured boss has that id; both click handlers treat null as
    /// no boss to go to.
    /// </summary>
    private SpecialBoss mSpecialBoss;

    public ClonePrefab nClonePrefab;
    TiShiView nTiShiPlane;
    public GameObject frame; 


    List<BloodBossItem> mBloodBossItemList = new List<BloodBossItem>();
    /// <summary>
    /// The dialog is taken from nClonePrefab on first show only; a hide request before it exists
    /// returns early, so nothing is created just to be hidden.
    /// </summary>
    private void ShowTiShi(bool isShow)
    {
        if (!isShow && nTiShiPlane == null)
        {
            return;
        }
        if (nTiShiPlane == null)
        {
            nTiShiPlane = (TiShiView)nClonePrefab.instance;
            nTiShiPlane.setEvent(ClosePlane, EnterPlane);
        }
        nClonePrefab.SetActive(isShow);
    }

    public void ClosePlane(GameObject go)
    {
        ShowTiShi(false);
    }

    public void EnterPlane(GameObject go)
    {
        if(mSpecialBoss!=null)
        {
            ChangeSceneReq msg = new ChangeSceneReq();
            msg.scene_id = mSpecialBoss.sceneId;
            // scene_id comes from the boss config matched in UpdateDataPlane.
            ProtocolManager.instance.SendMessage((int)Protocol.PL_C2G_ChangeScene, msg);
            ShowTiShi(false);
        }
        else
        {
            // In this branch the dialog is left open and only a tip is shown.
            TipsManager.ShowTip("活动时间已过或者已被击杀");
        }
        
    }


    protected override void _FirstInit()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoMountPanel;
    }

    public void CloseMySelf()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Activity/BossAct/BloodBossActView");
    }

    private SpecialBoss getBossName(KillSepcialBossActivityCfg ksbc, int id)
    {
        // Find yields null when no entry has the id.
        return ksbc.specialBoss.Find(SpecialBoss => SpecialBoss.bossId == id);
    }

    public void UpdateDataPlane()
    {
        KillSpecialBossActivityInfoResp ksbir = ManagerTemplate<ActivityManager>.instance.nKillSpecialBossInfoResp;
        // Nothing cached yet, so the panel keeps whatever it showed before.
        if(ksbir==null)
        {
            return;
        }
        KillSepcialBossActivityCfg ksbcHasCfg = ManagerTemplate<ActivityManager>.instance.getKillBossActivityCfg(ksbir.id);
        List<KillSepcialBossRewardCfg> ksbcRewardCfg = ManagerTemplate<ActivityManager>.instance.getKillBossRewardActivityCfg(ksbir.id);

        // The template is hidden, and UIManager is asked for clones at a -145 y step for the
        // reward count. The loop at the end shows and fills only the first ksbcRewardCfg.Count
        // rows.
        nBossItem.gameObject.SetActive(false);
        ManagerTemplate<UIManager>.instance.getCloneList<BloodBossItem>(nBossItem, nBossItem.gameObject, new Vector3(0f, -145f, 0f), 1, ksbcRewardCfg.Count, mBloodBossItemList);
        nActDestxt.text = ksbcHasCfg.activityDesc;
        nActTimetxt.text = "活动时间:[00ff00]" + ksbcHasCfg.timeDesc + "[-]";
        // Reset on every refresh so a boss from an earlier response can't drive the buttons.
        mSpecialBoss = null;
        if (ksbir.boss_id != 0)
        {
            mSpecialBoss = getBossName(ksbcHasCfg, ksbir.boss_id);
        }
        long tmpCurTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        // Ended when there is no next start and either is_die is 0 or the end time has passed. For
        // example, next_start_time 0 and is_die 1 with the current time past end_time lands here.
        if (ksbir.next_start_time == 0 && (ksbir.is_die == 0 || tmpCurTime > ksbir.end_time))
        {
            nBossName.text = "活动已结束,敬请期待下次";
            nLoadTex.gameObject.SetActive(false);
            nNoneMTex.gameObject.SetActive(true);
            nGotoBt.gameObject.SetActive(false);
        }

        //boss上线
        else if (mSpecialBoss != null && tmpCurTime > ksbir.start_time && tmpCurTime < ksbir.end_time)
        {
            //未击杀
            if (ksbir.is_die == 1)
            {
                nNoneMTex.gameObject.SetActive(false);
                nLoadTex.gameObject.SetActive(true);
                nLoadTex.SetAsset(mSpecialBoss.bossRes);
                nBossName.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(ksbir.start_time, "HH:mm") + "-" + ManagerTemplate<TimeManager>.instance.GetDateByFormat(ksbir.end_time, "HH:mm") + mSpecialBoss.name;
                nGotoBt.gameObject.SetActive(true);
                // Only this branch leaves the go button visible and enabled.
                nGotoBt.isEnabled = true;
                nGotoBt.SetButtonLabel("前 往" , true);
                frame.SetActive(false);
            }
            else
            {
                nNoneMTex.gameObject.SetActive(false);
                nLoadTex.gameObject.SetActive(true);
                nLoadTex.SetAsset(mSpecialBoss.bossRes);
                nBossName.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(ksbir.start_time, "HH:mm") + "-" + ManagerTemplate<TimeManager>.instance.GetDateByFormat(ksbir.end_time, "HH:mm") + mSpecialBoss.name;
                nGotoBt.gameObject.SetActive(true);
                // The button is set up as disabled and then hidden at the end of this branch, so
                // in this state only the frame and boss image are shown.
                nGotoBt.isEnabled = false;
                nGotoBt.SetButtonLabel("已击杀" , true);
                frame.SetActive(true);
                nGotoBt.gameObject.SetActive(false);
            }
        }

        //boss下线
        else
        {
            // Any other time, or a boss_id with no boss in the config, is treated as waiting, and
            // next_start_time is shown as HH:mm.
            nBossName.text = ManagerTemplate<TimeManager>.instance.GetDateByFormat(ksbir.next_start_time, "HH:mm")+"将刷新神秘BOSS";
            nLoadTex.gameObject.SetActive(false);
            nNoneMTex.gameObject.SetActive(true);
            nGotoBt.gameObject.SetActive(false);
            frame.SetActive(false);
        }
        // Walks the whole list, which can hold more rows than this config needs; extra rows are
        // hidden.
        for (int i = 0; i < mBloodBossItemList.Count; i++)
        {
            if (i < ksbcRewardCfg.Count)
            {
                mBloodBossItemList[i].gameObject.SetActive(true);
                mBloodBossItemList[i].setInfo(ksbcRewardCfg[i]);
            }
            else
            {
                mBloodBossItemList[i].gameObject.SetActive(false);
            }

        }
    }

    private void GotoMountPanel(GameObject go)
    {
        // With no matched boss the click does nothing.
        if (mSpecialBoss != null)
        {
            ShowTiShi(true);
            nTiShiPlane.setBtName("取 消", "确 定", 0, 0, 1, string.Empty, string.Empty);
            nTiShiPlane.setDec(mSpecialBoss.name + "已刷新，是否前往虐杀？", 0, 0);
        }
    }


    protected override void _Init()
    {
        // Hides the dialog before refreshing, so reopening the panel never starts with it showing;
        // with no dialog yet this returns at once.
        ShowTiShi(false);
        UpdateDataPlane();
    }
}
