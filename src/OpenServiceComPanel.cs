/*
 * Builds a tabbed activity hub. Start clones one button and one page holder for each entry of the
 * two parallel arrays and wires each button to show its page through UIToggledObjects. It also
 * gives a sub-type to the personal time-activity pages and binds red-point hints to chosen
 * buttons. HideAct then shows or hides each tab from the activity data held by the manager
 * singletons. _FunPanel reruns that check, the grid layout and the shine refresh each time the
 * panel is opened with a tab index. Tabs are addressed only by array position, so the name list,
 * path list, sub-type map, red-point bindings and HideAct indexes must stay aligned.
 */
using UnityEngine;
using System.Collections.Generic;
using Helper;

public class OpenServiceComPanel : Panel
{
    public GameObject btnTmplet;                        //模板button
    public UIScrollView nScrollView;
    public UIGrid btnGrid;                              //容器grid
    public GameObject viewCon;                          //视图容器

    public GameObject cloneTmplet;  //克隆的预制

    /// <summary>
    /// Must have at least as many entries as btnViewPathList, because Start indexes it with the
    /// path index.
    /// </summary>
    private static string[] btnNameList = {"七天开服活动","帮会活动", "合服有礼", "王者争霸","大转盘", "回馈活动", "累计充值返利", "累计消费返利", "节日活动" , "神甲培养","神甲排行","神兵培养","神兵排行","兽魂培养","兽魂排行","单笔充值返利","砸蛋活动","全民乐购","宝珠升级"};       //按钮名序列表
    /// <summary>
    /// Entry i is the prefab for page i. The same TimeActivityPersonal prefab appears at 9–14 and
    /// 18, and those pages are told apart only by the sub-type set in Start.
    /// </summary>
    private static string[] btnViewPathList = { "UI/Prefab/ExcitingAct/OpenServicePanel", "UI/Prefab/ExcitingAct/GuildActComPanel",  "UI/Prefab/CombinedServiceAct/CS_hefuyouli_ComView", "UI/Prefab/CombinedServiceAct/CS_wanzhezhengba_ComView", "UI/Prefab/BigWheel/NewBigWheelPanel", "UI/Prefab/ExcitingAct/FeedActComPanel", "UI/Prefab/Activity/Page/AccumulativeRechargeAct", "UI/Prefab/Activity/Page/AccumulativeConsumeAct", "UI/Prefab/Festival/FestivalPanel", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/ExcitingAct/TimeActivityPersonal", "UI/Prefab/LastActivity/SingleRechargeView", "UI/Prefab/Activity/Page/BreakEggPanel","UI/Prefab/ExcitingAct/PeopleBuy", "UI/Prefab/ExcitingAct/TimeActivityPersonal"};   //界面路径列表  
    /// <summary>
    /// Filled in Start in path order, so btnList[i] and viewList[i] always belong to tab i.
    /// </summary>
    private List<UIButton> btnList = new List<UIButton>();
    /// <summary>
    /// viewList[i] is the page holder for tab i. HideAct switches it off whenever that tab's
    /// activity is closed.
    /// </summary>
    private List<GameObject> viewList = new List<GameObject>();

    /// <summary>
    /// Maps a tab index to the sub-type handed to that tab's TimeActivityCommonView. It matches the
    /// subType argument HideAct uses for the same tab: tab 9 gets 10, as in
    /// timeActivityPanelShow(5, 10, 9).
    /// </summary>
    private static Dictionary<int, int> timeActivitySubType = new Dictionary<int, int>();

    static OpenServiceComPanel()
    {
        timeActivitySubType.Add(9, 10);
        timeActivitySubType.Add(10, 9);
        timeActivitySubType.Add(11, 12);
        timeActivitySubType.Add(12, 11);
        timeActivitySubType.Add(13, 14);
        timeActivitySubType.Add(14, 13);
        timeActivitySubType.Add(18, 17);
    }

    /// <summary>
    /// Returns the first tab whose path, or the page object's name (its last part), is key. Shared
    /// paths resolve to the lowest index, so TimeActivityPersonal gives 9. A key with no match gives
    /// 0, the first tab, and does not fail.
    /// </summary>
    public static int getKeyIndex(string key)
    {
        for (int i = 0; i < btnViewPathList.Length; i++)
        {
            // The "/" prefix means only a whole last segment matches. "BreakEggPanel" gives 16,
            // while "EggPanel" matches nothing and falls through to 0.
            if (key == btnViewPathList[i] || btnViewPathList[i].EndsWith("/" + key))
            {
                return i;
            }
        }

        return 0;
    }

    private void Start()
    {
        for (int i = 0; i < btnViewPathList.Length; i++)
        {
            GameObject cloneBtn = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
            cloneBtn.GetComponent<UIButton>().SetButtonLabel(btnNameList[i]);
            btnList.Add(cloneBtn.GetComponent<UIButton>());

            GameObject cloneview = NGUITools.AddChild(viewCon, cloneTmplet);
            // The holder only receives the path here. Adding it to the button's activate list
            // makes the button switch this holder on and off.
            cloneview.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
            cloneBtn.GetComponent<UIToggledObjects>().activate.Add(cloneview);

            // Only the personal time-activity tabs are in the map. GetObject reaches their page
            // component so it knows which sub-type to show.
            if(timeActivitySubType.ContainsKey(i))
            {
                cloneview.GetComponent<ClonePrefab>().GetObject<TimeActivityCommonView>().setSubType(timeActivitySubType[i]);
            }
            viewList.Add(cloneview);
        }

        // Instantiated clones copy the template's active state, so the templates are switched off
        // only after every clone exists.
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);

        // HideAct runs before Reposition so the grid is laid out with each button's final
        // visibility.
        HideAct();
        btnGrid.Reposition(); 

        // Hints are bound by tab position. Tabs 2, 3, 4, 15 and 17 get no binding here.
        ManagerTemplate<RedPointManager>.instance.bindView("OS_SEVEN_DAY_ACT", btnList[0].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_GUILD_ACT", btnList[1].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_FEEDBACK_ACT", btnList[5].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_JJ_RECHARGE", btnList[6].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_JJ_COST", btnList[7].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_FESTIVAL_ACT", btnList[8].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_GODARMOR_TIMES", btnList[9].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_GODARMOR_RANK", btnList[10].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_GODWEAPON_TIMES", btnList[11].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_GODWEAPON_RANK", btnList[12].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_MOUNT_SOUL_TIMES", btnList[13].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_MOUNT_SOUL_RANK", btnList[14].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_BREAK_EGG", btnList[16].hint);
        ManagerTemplate<RedPointManager>.instance.bindView("OS_STONE_UP_LEVEL", btnList[18].hint);

        UpdateAllShine();
    }

    /// <summary>
    /// Asks each manager to recompute its shine state. It runs once from Start and again on every
    /// _FunPanel call.
    /// </summary>
    private void UpdateAllShine()
    {
        ManagerTemplate<NewActivityManager>.instance.SetShineForGuildAct();
        ManagerTemplate<MountManager>.instance.UpdateShine_FeedBack();
        ManagerTemplate<NewActivityManager>.instance.UpdateShineForJJ();
        ManagerTemplate<NewActivityManager>.instance.UpdateShineForNewFestival();
        ManagerTemplate<NewActivityManager>.instance.setTimeActivityShine();
    }

    /// <summary>
    /// Reacts only to accumulative recharge or consume entries and refreshes the static view when
    /// one exists. The two bool items of each tuple are not read, and a list holding both types
    /// refreshes the view twice.
    /// </summary>
    public void UpdatePanel(List<Tuple<NewActivityManager.ActivityType, bool, bool>> activityList)
    {
        for (int i = 0; i < activityList.Count; i++)
        {
            if (activityList[i].Item1 == NewActivityManager.ActivityType.AccumulativeRechargeAct || activityList[i].Item1 == NewActivityManager.ActivityType.AccumulativeConsumeAct)
            {
                if (AccumulativeActivityView.nThisMyView != null)
                {
                    AccumulativeActivityView.nThisMyView.OnUpdatePanel();
                }
            }
        }
    }

    /// <summary>
    /// 隐藏不开放的页签
    /// </summary>
    private void HideAct()
    {
        // Every check follows one pattern. A closed activity hides both the button and its page,
        // while an open one only reactivates the button and leaves the page to its toggle. The
        // Count guards make the whole method do nothing before Start has filled the lists.
        if (btnList.Count > 0)
        {
            if (ManagerTemplate<NewActivityManager>.instance.openserviceResp == null)
            {
                btnList[0].gameObject.SetActive(false);
                viewList[0].SetActive(false);
            }
            else
                btnList[0].gameObject.SetActive(true);
        }

        if (btnList.Count > 1)
        {
            if (!GuildActIsHave())
            {
                btnList[1].gameObject.SetActive(false);
                viewList[1].SetActive(false);
            }
            else
                btnList[1].gameObject.SetActive(true);
        }

        if (btnList.Count > 2)
        {
            // Tab 2 needs both a response and state 1. Any other state hides it the same way a
            // missing response does.
            if (ManagerTemplate<NewActivityManager>.instance.nMergeExpResp == null)
            {
                btnList[2].gameObject.SetActive(false);
                viewList[2].SetActive(false);
            }
            else if (ManagerTemplate<NewActivityManager>.instance.nMergeExpResp.state == 1)
            {
                btnList[2].gameObject.SetActive(true);
            }
            else
            {
                btnList[2].gameObject.SetActive(false);
                viewList[2].SetActive(false);
            }
        }

        if (btnList.Count > 3)
        {
            if (ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(1001) == null)
            {
                btnList[3].gameObject.SetActive(false);
                viewList[3].SetActive(false);
            }
            else
                btnList[3].gameObject.SetActive(true);
        }


        if (btnList.Count > 4)
        {
            if (ManagerTemplate<RewardManager>.instance.nNewBigWheelResp == null)
            {
                btnList[4].gameObject.SetActive(false);
                viewList[4].SetActive(false);
            } else
                btnList[4].gameObject.SetActive(true);
        }

        if (btnList.Count > 5)
        {
            if (!FeedBackActIsHave())
            {
                btnList[5].gameObject.SetActive(false);
                viewList[5].SetActive(false);
            }
            else
                btnList[5].gameObject.SetActive(true);
        }
        if (btnList.Count > 6)
        {
            // Tabs 6 and 7 read dictionary keys 2 and 3. A missing key and a status of 0 both hide
            // the tab.
            if (ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic.ContainsKey(2))
            {
                if (ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic[2].status != 0)
                {
                    btnList[6].gameObject.SetActive(true);
                }

                else
                {
                    btnList[6].gameObject.SetActive(false);
                    viewList[6].SetActive(false);
                }
            
            }

            else
            {
                btnList[6].gameObject.SetActive(false);
                viewList[6].SetActive(false);
            }
        }
        
        if (btnList.Count > 7)
        {
            if (ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic.ContainsKey(3))
            {
                if (ManagerTemplate<NewActivityManager>.instance.accumulativeActRespDic[3].status != 0)
                {
                    btnList[7].gameObject.SetActive(true);
                }

                else
                {
                    btnList[7].gameObject.SetActive(false);
                    viewList[7].SetActive(false);
                }

            }

            else
            {
                btnList[7].gameObject.SetActive(false);
                viewList[7].SetActive(false);
            }
        }

        if (btnList.Count > 8)
        {
            if (!isFestivalActIsHave())
            {
                btnList[8].gameObject.SetActive(false);
                viewList[8].SetActive(false);
            }
            else
                btnList[8].gameObject.SetActive(true);
        }

        // The arguments are (type, subType, tab index). Each pair of calls covers two tabs whose
        // sub-types are swapped: tab 9 is checked with sub-type 10, and tab 10 with 9.
        timeActivityPanelShow(5, 10, 9);
        timeActivityPanelShow(5, 9, 10);
        timeActivityPanelShow(6, 12, 11);
        timeActivityPanelShow(6, 11, 12);
        timeActivityPanelShow(7, 14, 13);
        timeActivityPanelShow(7, 13, 14);

        if (btnList.Count > 15)
        {
            if (!isSingleRechargeIsHave())
            {
                btnList[15].gameObject.SetActive(false);
                viewList[15].SetActive(false);
            }
            else
                btnList[15].gameObject.SetActive(true);
        }

        // Tab 16 is driven by type 8 sub-type 15 and tab 17 by the people-buy check. Tab 18 uses
        // type 10 sub-type 17, the same sub-type Start gave its page.
        timeActivityPanelShow(8, 15, 16);
        showPeopleBuy(17);
        timeActivityPanelShow(10, 17, 18);
    }


    private void showPeopleBuy(int index)
    {
        // Unlike the other checks, the button is hidden up front and turned back on only when time
        // activity (9, 16) is in progress and the stored people-buy response holds at least one
        // info entry. In every other case the page is hidden too.
        if (btnList.Count <= index) return;

        btnList[index].gameObject.SetActive(false);

        if (timeActivityIsProcess(9, 16))
        {
            NetProtocol.PeopleBuyInfoResp resp = ManagerTemplate<NewActivityManager>.instance.peopleBuyInfoResp;
            if(resp != null && resp.info != null && resp.info.Length > 0)
            {
                btnList[index].gameObject.SetActive(true);
            }
            else
            viewList[index].SetActive(false);
        }

        else
        {
            viewList[index].SetActive(false);
        }
    }

    /// <summary>
    /// Looks the activity up by type and sub-type. The Count guard skips tabs that have not been
    /// created yet.
    /// </summary>
    private void timeActivityPanelShow(int type, int subType, int index)
    {
        if(btnList.Count <= index)return;

        if (!timeActivityIsProcess(type, subType))
        {
            btnList[index].gameObject.SetActive(false);
            viewList[index].SetActive(false);
        }
        else
            btnList[index].gameObject.SetActive(true);
    }

    /// <summary>
    /// Applies the same show or hide rule, but looks the activity up by id through
    /// GetAllTimeActivityResp.
    /// </summary>
    private void timeActivityPanelShow(int actId, int index)
    {
        if (btnList.Count <= index) return;

        if (!timeActivityIsProcess(actId))
        {
            btnList[index].gameObject.SetActive(false);
            viewList[index].SetActive(false);
        }
        else
            btnList[index].gameObject.SetActive(true);
    }
    public override void _FunPanel(string funType)
    {
        // funType must be a decimal tab index, since int.Parse throws on anything else. An index
        // past the end only skips the selection step.
        int index = int.Parse(funType);
        if (index < btnList.Count)
        {
            // Selection happens before HideAct, so a requested tab whose activity is closed still
            // ends with its button and page hidden.
            btnList[index].GetComponent<UIToggle>().value = true;
        }
        // Visibility, layout, scroll position and shine are all refreshed on each open, so a
        // reopened panel reflects the current manager data.
        HideAct();
        btnGrid.Reposition();
        nScrollView.ResetPosition();
        UpdateAllShine();
    }

    /// <summary>
    /// 帮会活动判断
    /// </summary>
    /// <returns></returns>
    bool GuildActIsHave()
    {
        // Returns true when any of the five sources exists with a status other than 0 or 5. Status
        // 4 still counts as open here, unlike in timeActivityIsProcess.
        NetProtocol.TimeActivityInfoResp boss = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(4); //世界BOSS

        bool isBoss = false;
        if (boss != null && boss.time_act_info.status != 0 && boss.time_act_info.status != 5)
        {
            isBoss = true;
        }
        NetProtocol.TimeActivityInfoResp jopen = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(6); //占星
        bool jIsOpen = false;
        if (jopen != null && jopen.time_act_info.status != 0 && jopen.time_act_info.status != 5)
        {
            jIsOpen = true;
        }

        NetProtocol.GuildPkActivityInfoResp pk = ManagerTemplate<NewActivityManager>.instance.nGuildPkInfoResp;
        bool pkIsOpen = false;
        if (pk != null && pk.guild_pk_activity_info.status != 0 && pk.guild_pk_activity_info.status != 5)
        {
            pkIsOpen = true;
        }

        NetProtocol.TeamworkActResp team = ManagerTemplate<NewActivityManager>.instance.nTeamworkActResp; //协力BOSS
        bool teamIsOpen = false;
        if (team != null && team.time_act_info.status != 0 && team.time_act_info.status != 5)
        {
            teamIsOpen = true;
        }

        NetProtocol.TimeActivityGuildPowerRankInfoResp guildPower = ManagerTemplate<NewActivityManager>.instance.nGuildPowerActResp; //帮会战力排行
        bool powerIsOpen = false;
        if (guildPower != null && guildPower.time_act_info.status != 0 && guildPower.time_act_info.status != 5)
        {
            powerIsOpen = true;
        }

        if (pkIsOpen || jIsOpen || isBoss || teamIsOpen ||powerIsOpen)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 通用的限时活动是否进行中判断
    /// </summary>
    /// <param name="actId"></param>
    /// <returns></returns>
    bool timeActivityIsProcess(int actId)
    {
        // Fetches by activity id. A missing response gives false through the shared overload.
        NetProtocol.TimeActivityInfoResp infoResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(actId);
        return timeActivityIsProcess(infoResp);
    }


    /// <summary>
    /// 通用的限时活动是否进行中判断
    /// </summary>
    /// <param name="type"></param>
    /// <param name="subType"></param>
    /// <returns></returns>
    bool timeActivityIsProcess(int type, int subType)
    {
        // Fetches by type and sub-type, the key the tab checks in HideAct use.
        NetProtocol.TimeActivityInfoResp infoResp = ManagerTemplate<NewActivityManager>.instance.getTimeActivityResp(type, subType);
        return timeActivityIsProcess(infoResp);
    }

    /// <summary>
    /// 通用的限时活动是否进行中判断
    /// </summary>
    /// <param name="infoResp"></param>
    /// <returns></returns>
    bool timeActivityIsProcess(NetProtocol.TimeActivityInfoResp infoResp)
    {
        // Null gives false. Otherwise statuses 1, 2 and 3 give true and 0, 4 and 5 give false, so
        // a response in status 3 keeps its tab visible.
        bool isProcess = false;
        if (infoResp != null)
        {
            //不显示：未开始（0），已过期（5）， 结束( 4)
            //显示：开始报名（2），报名结束（3），活动进行中（1）
            //活动状态 ：0 未开始，1 进行中，2 已开始报名，3 已过报名期，4 结束 ，5 已过期

            switch (infoResp.time_act_info.status)
            {
                case 0:
                case 5:
                case 4:
                    isProcess = false;
                    break;
                default:
                    isProcess = true;
                    break;
            }
        }
        return isProcess;
    }

    /// <summary>
    /// 回馈活动是否有开启
    /// </summary>
    /// <returns></returns>
    bool FeedBackActIsHave()
    {
        // Each of the four list sources counts as open if any entry has a_state 2 or 3, stopping
        // at the first hit. The special-boss response is checked by its own status against the
        // same two values. Any one open source makes the tab visible.
        NetProtocol.WingActInfoResp wingResp = ManagerTemplate<MountManager>.instance.nWingActResp;
        bool isWingOpen = false;
        if (wingResp != null)
        {
            foreach (NetProtocol.MountActivityInfo p in wingResp.activity_infos)
            {
                if (p.a_state == 2 || p.a_state == 3)
                {
                    isWingOpen = true;
                    break;
                }
            }
        }
        NetProtocol.MountActivityInfoResp mountResp = ManagerTemplate<MountManager>.instance.nMountActResp;
        bool isMountOpen = false;
        if (mountResp != null)
        {
            foreach (NetProtocol.MountActivityInfo p in mountResp.activity_infos)
            {
                if (p.a_state == 2 || p.a_state == 3)
                {
                    isMountOpen = true;
                    break;
                }
            }
        }
        NetProtocol.GemstoneActivityInfoResp stoneResp = ManagerTemplate<MountManager>.instance.nStoneActResp;
        bool isStoneOpen = false;
        if (stoneResp != null)
        {
            foreach (NetProtocol.MountActivityInfo p in stoneResp.activity_infos)
            {
                if (p.a_state == 2 || p.a_state == 3)
                {
                    isStoneOpen = true;
                    break;
                }
            }
        }
        NetProtocol.KillBossActivityInfoResp killBossResp = ManagerTemplate<NewActivityManager>.instance.mKillBossInfoResp;
        bool isKillBossOpen = false;
        if (killBossResp != null)
        {
            foreach (NetProtocol.MountActivityInfo p in killBossResp.activity_infos)
            {
                if (p.a_state == 2 || p.a_state == 3)
                {
                    isKillBossOpen = true;
                    break;
                }
            }
        }
        NetProtocol.KillSpecialBossActivityInfoResp killSpecialBossResp = ManagerTemplate<ActivityManager>.instance.nKillSpecialBossInfoResp;
        bool isKillSpBossOpen = false;
        if (killSpecialBossResp != null)
        {
            if (killSpecialBossResp.status == 2 || killSpecialBossResp.status == 3)
            {
                isKillSpBossOpen = true;
            }
        }
        if (isWingOpen || isMountOpen || isStoneOpen || isKillBossOpen || isKillSpBossOpen)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 新节日
    /// </summary>
    /// <returns></returns>
    bool isFestivalActIsHave()
    {
        // A config row counts while server time is in [trailerTime, disappearTime). With
        // trailerTime 100 and disappearTime 200, time 100 shows the tab and time 200 hides it. A
        // null config table gives false.
        bool hasFestivalAct = false;

        if (ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl != null)
        {
            List<Config.OperateActivityData> sameList = ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl.data;
            int timeNow = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            for (int i = 0; i < sameList.Count; i++)
            {
                if (sameList[i].trailerTime <= timeNow && sameList[i].disappearTime > timeNow)
                {
                    hasFestivalAct = true;
                    break;
                }
            }
        }

        return hasFestivalAct;
    }


    /// <summary>
    /// 单笔充值返利
    /// </summary>
    /// <returns></returns>
    bool isSingleRechargeIsHave()
    {
        bool isSingleRechargeOpen = false;
        NetProtocol.SingleChargeActivityInfoResp singleChargeResp = ManagerTemplate<NewActivityManager>.instance.nSingleChargeResp;
        if (singleChargeResp != null)
        {
            for (int i = 0; i < singleChargeResp.continue_recharge_info.Length; ++i)
            {
                // Unlike the feedback check, a_state 4 also counts as open here.
                if (singleChargeResp.continue_recharge_info[i].a_state == 2 || singleChargeResp.continue_recharge_info[i].a_state == 3 || singleChargeResp.continue_recharge_info[i].a_state == 4)
                {
                    isSingleRechargeOpen = true;
                    break;
                }
            }
        }
        return isSingleRechargeOpen;
    }
    
    bool isBreakEggGoing()
    {
        NetProtocol.TimeActivityInfoResp eggResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(14);
        // Stricter than timeActivityIsProcess: status 1 does not count, only 2 and 3 do.
        return eggResp != null && (eggResp.time_act_info.status == 2 || eggResp.time_act_info.status == 3);
    }

}
