/*
 * Lists the feedback activities that are currently in a qualifying state, one row each, using
 * responses cached on MountManager, NewActivityManager and ActivityManager. On every enable,
 * FeedCfg rebuilds CfgList. Rows are then reused or cloned from the nItem template and filled by
 * FeedBackItem.SetInfo, and the scroll view is reset. Entries are added in a fixed order: wing,
 * mount, stone, boss, special boss. FeedBackMyCfg is the plain record handed from the panel to
 * each row.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using NetProtocol;

public class FeedBackComPanel : Panel
{
    public GameObject nItem;
    public UIScrollView nScroView;
    /// <summary>
    /// Resp1 to Resp5 are reloaded at the start of each FeedCfg call and read only there.
    /// </summary>
    WingActInfoResp Resp1;
    MountActivityInfoResp Resp2;
    GemstoneActivityInfoResp Resp3;
    KillBossActivityInfoResp Resp4;
    KillSpecialBossActivityInfoResp Resp5;
    /// <summary>
    /// Cleared and refilled by FeedCfg; its order is the row order.
    /// </summary>
    List<FeedBackMyCfg> CfgList = new List<FeedBackMyCfg>();
    /// <summary>
    /// Rows are kept across enables; rows past a shorter new list stay hidden.
    /// </summary>
    List<FeedBackItem> nItemList = new List<FeedBackItem>();

	// Use this for initialization
	void Start ()
    {
       // The template itself is never shown, only its clones.
       nItem.SetActive(false);
	}

    void OnEnable()
    {
        // Every row is hidden first, so rows beyond the new count stay hidden.
        foreach (var nbelem in nItemList)
        {
            nbelem.gameObject.SetActive(false);
        }
        FeedCfg();
        // With no entries it returns before the scroll view reset.
        if(CfgList.Count==0)
        {
            return;
        }
        for (int i = 0; i < CfgList.Count; i++ )
        {
            GameObject tmp = null;
            FeedBackItem it = null;
            // A row is cloned only when the list is too short. Its y is 125 below the template per
            // index, so index 2 sits 250 below.
            if(i>= nItemList.Count)
            {
                Vector3 TmpPosition = nItem.transform.localPosition;
                TmpPosition.y -=125 * i;
                tmp = Instantiate(nItem) as GameObject;
                it = tmp.GetComponent<FeedBackItem>();
                // Parent is set before scale and position so the local values copied from the
                // template are relative to the same parent.
                tmp.transform.parent = nItem.transform.parent;
                tmp.transform.localScale = nItem.transform.localScale;
                tmp.transform.localPosition = TmpPosition;
                nItemList.Add(it);
            }
            else
            {
                tmp = nItemList[i].gameObject;
                it = nItemList[i];
            }
            tmp.SetActive(true);
            it.SetInfo(CfgList[i]);
        }
        // Resets the scroll view after the rows change so it fits the new content.
        nScroView.ResetPosition();
    }

    void FeedCfg()
    {
        // Each flag is set when any entry in that response has a_state 2 or 3; the loop stops at
        // the first match.
        bool HasWingAct = false;
        Resp1 = ManagerTemplate<MountManager>.instance.nWingActResp;
        if (Resp1 !=null)
        {
            foreach (var nbelem in Resp1.activity_infos)
            {
                if(nbelem.a_state ==2 || nbelem.a_state ==3 )
                {
                    HasWingAct = true;
                    break;
                }
            }
        }
        bool HasMountAct = false;
        Resp2 = ManagerTemplate<MountManager>.instance.nMountActResp;
        if (Resp2 != null)
        {
            foreach (var nbelem in Resp2.activity_infos)
            {
                if(nbelem.a_state ==2 || nbelem.a_state ==3 )
                {
                    HasMountAct = true;
                    break;
                }
            }
        }
        bool HasStoneAct = false;
        Resp3 = ManagerTemplate<MountManager>.instance.nStoneActResp;
        if (Resp3 != null)
        {
            foreach (var nbelem in Resp3.activity_infos)
            {
                if (nbelem.a_state == 2 || nbelem.a_state == 3)
                {
                    HasStoneAct = true;
                    break;
                }
            }
        }
        bool HasBossAct = false;
        Resp4 = ManagerTemplate<NewActivityManager>.instance.mKillBossInfoResp;
        if (Resp4 != null)
        {
            foreach (var nbelem in Resp4.activity_infos)
            {
                if (nbelem.a_state == 2 || nbelem.a_state == 3)
                {
                    HasBossAct = true;
                    break;
                }
            }
        }

        // This response carries a single status instead of a list, tested against the same two
        // values.
        bool HasSpecialBossAct = false;
        Resp5 = ManagerTemplate<ActivityManager>.instance.nKillSpecialBossInfoResp;
        if (Resp5 != null)
        {
            if (Resp5.status == 2 || Resp5.status == 3)
            {
                HasSpecialBossAct = true;
            }
        }
        

        // Cleared only after all five responses are read; an entry is added only when its flag is
        // set and its config lookup is not null.
        CfgList.Clear();
        //hasAct
        if (Resp1 !=null)
        {
            if (HasWingAct && Resp1.activity_infos.Length > 0)
            {
                // Wing looks up its config by the response's act_id; mount, stone and boss instead
                // use the id of the first activity_infos entry.
                Config.FeedbackControlCfg tmpCfg = ManagerTemplate<MountManager>.instance.GetFeedBackActControlCfgByid(Resp1.act_id);
                if (tmpCfg != null)
                {
                    FeedBackMyCfg fb = new FeedBackMyCfg();
                    fb.nTime = tmpCfg.timeDesc;
                    fb.nDes = tmpCfg.activityDesc;
                    fb.nUI_name = "UI/Prefab/Activity/WingAct/WingActPanel";
                    fb.nAct_name = string.Empty;
                    // The icon name comes from a function-open config with a fixed id; if that
                    // config is missing, nAct_name stays empty.
                    Config.FunctionOpenCfg tmpfunCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(12);
                    if (tmpfunCfg != null)
                    {
                        fb.nAct_name = tmpfunCfg.icon;
                    }
                    fb.isShine = (ManagerTemplate<MountManager>.instance.WingShine_Feedback);
                    CfgList.Add(fb);
                }
            }
        }
        if (Resp2 != null)
        {
            if (HasMountAct && Resp2.activity_infos.Length > 0)
            {
                // The lookup result replaces this default object; a null result skips the entry.
                Config.MountActivityCfg tmpCfg = new Config.MountActivityCfg();
                if (Resp2.activity_infos.Length > 0)
                {
                    tmpCfg = ManagerTemplate<MountManager>.instance.GetCfgByid(Resp2.activity_infos[0].id);
                }
                if (tmpCfg != null)
                {
                    FeedBackMyCfg fb = new FeedBackMyCfg();
                    fb.nTime = tmpCfg.timeDesc;
                    fb.nDes = tmpCfg.activityDesc;
                    fb.nUI_name = "UI/Prefab/Activity/MountAct/MountActPanel";
                    fb.nAct_name = string.Empty;
                    Config.FunctionOpenCfg tmpfunCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(17);
                    if (tmpfunCfg != null)
                    {
                        fb.nAct_name = tmpfunCfg.icon;
                    }
                    fb.isShine = (ManagerTemplate<MountManager>.instance.MountShine_Feedback);
                    CfgList.Add(fb);
                }
            }
        }
        if (Resp3 != null)
        {
            if (HasStoneAct && Resp3.activity_infos.Length > 0)
            {
                Config.GemstoneActivityCfg tmpCfg = new Config.GemstoneActivityCfg();
                if (Resp3.activity_infos.Length > 0)
                {
                    tmpCfg = ManagerTemplate<MountManager>.instance.GetStoneActCfgByid(Resp3.activity_infos[0].id);
                }
                if (tmpCfg != null)
                {
                    FeedBackMyCfg fb = new FeedBackMyCfg();
                    fb.nTime = tmpCfg.timeDesc;
                    fb.nDes = tmpCfg.activityDesc;
                    fb.nUI_name= "UI/Prefab/Activity/StoneAct/StoneActPanel";
                    fb.nAct_name = string.Empty;
                    Config.FunctionOpenCfg tmpfunCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(66);
                    if (tmpfunCfg != null)
                    {
                        fb.nAct_name = tmpfunCfg.icon;
                    }
                    fb.isShine = (ManagerTemplate<MountManager>.instance.StoneShine_Feedback);
                    CfgList.Add(fb);
                }
            }
        }
        if (Resp4 != null)
        {
            if (HasBossAct &&Resp4.activity_infos.Length > 0)
            {
                Config.KillBossActivityCfg tmpCfg = new Config.KillBossActivityCfg();
                if (Resp4.activity_infos.Length > 0)
                {
                    tmpCfg = ManagerTemplate<NewActivityManager>.instance.GetCfgByid(Resp4.activity_infos[0].id);
                }
                if (tmpCfg != null)
                {
                    FeedBackMyCfg fb = new FeedBackMyCfg();
                    fb.nTime = tmpCfg.timeDesc;
                    fb.nDes = tmpCfg.activityDesc;
                    fb.nUI_name = "UI/Prefab/Activity/BossAct/BossActView";
                    fb.nAct_name = string.Empty;
                    Config.FunctionOpenCfg tmpfunCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(39);
                    if (tmpfunCfg != null)
                    {
                        fb.nAct_name = tmpfunCfg.icon;
                    }
                    // The highlight flag is read from the manager at the moment the list is built.
                    fb.isShine = (ManagerTemplate<NewActivityManager>.instance.BossShine_Feedback);
                    CfgList.Add(fb);
                }
            }
        }
        if (Resp5 != null)
        {
            if(HasSpecialBossAct)
            {
                Config.KillSepcialBossActivityCfg tmpCfg = ManagerTemplate<ActivityManager>.instance.getKillBossActivityCfg(Resp5.id);
                if (tmpCfg != null)
                {
                    FeedBackMyCfg fb = new FeedBackMyCfg();
                    fb.nTime = tmpCfg.timeDesc;
                    fb.nDes = tmpCfg.activityDesc;
                    fb.nUI_name = "UI/Prefab/Activity/BossAct/BloodBossActView";
                    fb.nAct_name = string.Empty;
                    // Uses the same function-open id as the boss entry, so both rows get the same
                    // icon.
                    Config.FunctionOpenCfg tmpfunCfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(39);
                    if (tmpfunCfg != null)
                    {
                        fb.nAct_name = tmpfunCfg.icon;
                    }
                    // This entry is never highlighted.
                    fb.isShine = false;
                    CfgList.Add(fb);
                }
            }
        }
    }
}

/// <summary>
/// Row data: time and description text, the panel path opened on click, the icon name, and whether
/// the highlight shows.
/// </summary>
public class FeedBackMyCfg
{
    public string nTime;
    public string nDes;
    public string nUI_name;
    public string nAct_name;
    public bool isShine;
}
