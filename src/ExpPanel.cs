/*
 * Drives the experience dungeon screen. OpenExpPanel requests a chapter's practice info and lays
 * out one PeopleItem per spot template, and the UpdateTime coroutine refreshes countdowns every
 * frame and fills in occupants when DungeonManager flags new data. Clicking a spot opens a shared
 * prompt dialog, and its nDataEx tag decides what each of the two buttons does. Occupy and rob
 * requests go out as DungeonsCommand notifications. Results come back through two protocol
 * listeners, which store the outcome in mDecType and play a turn-based fight; the fight-over event
 * then shows either the result dialog or the loss panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using PrireLin;
using PureMVC.Patterns;
using Config;
/// <summary>
/// 经验副本 
/// </summary>

public class ExpPanel : MonoBehaviour {

    public GameObject nBossGameObject;
    public GameObject nTempPeopleItem;
    public UIScrollView nScrollView;
    public UILabel nExpNextTime;
    public ClonePrefab nClonePrefab;

    /// <summary>
    /// Prompt dialog taken from nClonePrefab on the first ShowTiShi(true); it stays null until
    /// then.
    /// </summary>
    private TiShiView nTiShiPlane;

    /// <summary>
    /// One item per spot, reused across chapters; the index is the spot's loc minus one.
    /// </summary>
    List<PeopleItem> mPeopleItemList = new List<PeopleItem>();

    PeopleItem mCurSelectPeopleItem;

    float mSizePosX;

    public GameObject AnimatPlane;

    public TurnBasedFightView nTurnBaseFightViewTemp;
    private TurnBasedFightView nTurnBaseFightView;

    public GameObject nVipBt;
    public GameObject nVipBtEx;
    public UILabel nLabTimece;
    /// <summary>
    /// Template lists per chapter, fetched once from DungeonManager and then reused by CreateItem.
    /// </summary>
    Dictionary<int, List<ExpTemplate>> mExpTemplateLisDict = new Dictionary<int, List<ExpTemplate>>();

    /// <summary>
    /// Action the prompt stands for: 0 clear the CD, 1 buy a rob, 1000 open VIP privileges, 100
    /// fight won, 101 fight lost.
    /// </summary>
    int mDecType;

    /// <summary>
    /// Seconds per minute, used to turn elapsed seconds into per-minute exp.
    /// </summary>
    int MaxTimeReward = 60;

    /// <summary>
    /// Last rob result, or null after an occupy fight; SetDecType(100) reports its exp when it is
    /// set.
    /// </summary>
    PracticeRobLocResp mPFLR;

    public string mRoleName = string.Empty;

    public UIScrollView nSVExp;
    public GameObject nMyPlane;

    /// <summary>
    /// Tip id that blocks robbing, set every frame by UpdateTime: 0 means none, 3202 means no rob
    /// times are left, 3203 means the CD is above 1800 s.
    /// </summary>
    int nTipNum;

    public ExperLostPlane nExperLostPlane;

    /// <summary>
    /// Hides the loss panel and closes the fight area, which resets the fight view and creates it
    /// first if needed.
    /// </summary>
    public void CloseExperLostPlane()
    {
        OpenTurnBaseFightView(false);
        nExperLostPlane.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds the recall dialog for the player's own spot and shows only a tip if they hold none
    /// (id 0).
    /// </summary>
    public void ClickLookMyDec()
    {
        GetMyPracticeInfoResp infoResp = DungeonManager.instance.nMyPracticeInfoResp;
        if (infoResp.id == 0)
        {
            TipsManager.ShowTip("您当前还没有占领");
            return;
        }


        ShowTiShi(true);
        nTiShiPlane.nDataEx = "召回";
        nTiShiPlane.setBtName("立即召回", 0, 0, 1);

        string str = string.Empty;

        // Elapsed seconds since occupying; for example 9000 gives 2 hours 30 minutes.
        long castTime = TimeManager.instance.CurServerTimeSec() - DungeonManager.instance.nMyPracticeInfoResp.time;
        long hour = castTime / 3600;
        long minute = castTime / 60 % 60;
        str += "[b1967a]您已修炼: [ffff00]" + hour.ToString() + "小时" + minute.ToString() + "分[-]\n";

        str += "[b1967a]剩余时间: [ffff00]";

        // Remaining time counts against an 8-hour stay and ignores seconds: 2h30 elapsed shows
        // 5h30 left, and 3h0 shows 5h0.
        if (minute == 0)
        {
            str += (8 - hour).ToString() + "小时0分[-]\n";
        }
        else 
        {
            str += (7 - hour).ToString() + "小时" + (60 - minute).ToString() + "分[-]\n";
        }
        ExpTemplate expTemp;
        int exp = 0;

        if (infoResp.id != 0)
        {
            expTemp = DungeonManager.instance.GetExpTemplateEx(infoResp.id);
            exp = expTemp.values[0].num;
        }
        // Exp is the per-minute rate times the seconds since exp_time, divided by 60, plus exp
        // already banked; a rate of 10, 150 s and 200 banked give 225.
        exp = (int)(exp * (TimeManager.instance.CurServerTimeSec() - infoResp.exp_time) / 60 + infoResp.exp);

        str += "[b1967a]累计经验: [ffff00]" + exp.ToString() + "[-]\n";

        str += "[b1967a]被掠夺数: [ffff00]" + infoResp.rob_times.ToString() + "/5次\n";

        str += "[b1967a]保护时间: [ffff00]";

        // Protection lasts 1800 s from last_time; a positive value is the number of seconds still
        // left.
        long daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - infoResp.last_time);
        if (daoji > 0)
        {
            str +=_getTimeStr(daoji);
        }
        else
        {
            str += "未保护";
        }

        nTiShiPlane.setDec(str, 2, 1);

    }
    /// <summary>
    /// Confirm button of the purchase or result dialog; it acts on mDecType and then hides the
    /// dialog unless a check returned early.
    /// </summary>
    public void ClickEnter()
    {
        if (mDecType == 100 || mDecType == 101)
        {
            OpenTurnBaseFightView(false);
        }
        else if (mDecType == 0)
        {
            // Clearing the CD costs 10 bound gold, the same price SetDecType(0) shows.
            if (PlayerManager.me.bind_gold < 10)
            {
                TipsManager.ShowTip("绑定元宝不足");
                return;
            }
            Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BUYCD");
        }
        else if (mDecType == 1)
        {
            // The price is looked up by the count already bought plus one; if the player lacks
            // gold, the dialog is hidden and the recharge panel opens.
            if (PlayerManager.me.gold < DungeonManager.instance.getPracticeData(DungeonManager.instance.nMyPracticeInfoResp.vip_times + 1))
            {
                TipsManager.ShowTip(232);
                nClonePrefab.SetActive(false);
                JumpChargePanel.Show(null);
                return;
            }
            Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BUYTIMECE");
        }
        else if (mDecType == 1000)
        {
            Facade.Instance.SendNotification("vip_show_panels");
        }
        ShowTiShi(false);
    }
    /// <summary>
    /// Cancel button; on a result dialog it also closes the fight area.
    /// </summary>
    public void ClickCance()
    {
        if (mDecType == 100 || mDecType == 101)
        {
            OpenTurnBaseFightView(false);
        }
        ShowTiShi(false);
    }
    public void ClickVipTimece()
    {
        SetDecType(1);
    }

    /// <summary>
    /// 点击VIPCD
    /// </summary>
    public void ClickVipCD()
    {
        SetDecType(0);
    }

    /// <summary>
    /// Fills the dialog for action i and stores i in mDecType, which is changed to 1000 when the
    /// player must raise their VIP level instead.
    /// </summary>
    void SetDecType(int i)
    {
        ShowTiShi(true);
        nTiShiPlane.setBtName("取消", "确定", 0, 0, 1);
        nTiShiPlane.nDataEx = "购买";
        mDecType = i;

        string str = string.Empty;

        if (i == 0)
        {
            str = "花费10绑定元宝清除CD";
        }
        else if (i == 1)
        {
            // Daily purchase limit from the VIP privilege table; a missing entry leaves 0, which
            // turns the dialog into a VIP offer.
            string str1 = VipManager.instance.GetVipPrivilege(PlayerManager.me.vip, (int)PrivilegeType.exp_num);
            int vipToime = 0;
            if (str1 != null)
            {
                vipToime = int.Parse(str1);
            }
            // A non-VIP player gets 9999, which passes both refusal checks and reaches the price
            // offer.
            if (PlayerManager.me.vip == 0)
            {
                vipToime = 9999;
            }

            if (vipToime == 0)
            {
                str = "开通VIP即可购买";
                nTiShiPlane.setBtName("取消", "查看特权", 0, 0, 1);
                mDecType = 1000;
            }
            else if (vipToime <= DungeonManager.instance.nMyPracticeInfoResp.vip_times)
            {
                if (PlayerManager.me.vip >= 10)
                {
                    str = "[ffff00]您的VIP等级已满[-]\n[f7e5b5]今日购买次数已用完[-]";
                }
                else
                {
                    str = "[ffff00]今日已购买" + vipToime.ToString() + "次,购买次数不够[-]\n\n提升VIP等级可获得更多次数";
                }
                nTiShiPlane.setBtName("取消", "查看特权", 0, 0, 1);
                mDecType = 1000;
            }
            else
            {
                str = "花费" + DungeonManager.instance.getPracticeData(DungeonManager.instance.nMyPracticeInfoResp.vip_times + 1).ToString() + "元宝购买一次掠夺次数"; 
            }
        }
        else if (i == 2)
        {
            str = "恭喜您掠夺成功,\n获取了XXXXXXXXXX点经验";
        }
        else if (i == 101)
        {
            // Result dialogs have a single OK button and hide the background button.
            str = "不好意思，你挑战失败";
            nTiShiPlane.setBtName("确定", 0, 0, 1);
            nTiShiPlane.nBG.SetBtActive(false);
        }
        else if (i == 100)
        {
            if (mPFLR != null)
            {
                str = "恭喜您掠夺成功\n获取了" + mPFLR.exp.ToString() + "点经验";
            }
            else
            {
                str = "恭喜您占领成功";
            }
            
            nTiShiPlane.setBtName("确定", 0, 0, 1);
            nTiShiPlane.nBG.SetBtActive(false);
        }
        nTiShiPlane.setDec(str,0,0);
    }

    /// <summary>
    /// Registers handlers for occupy-fight results, rob results and the end of the fight animation.
    /// </summary>
    void Start()
    {
        ProtocolManager.instance.AddProtocolListener((ushort)ProtoTCP13.PRACTICE_FIGHT_LOC, ReceivePracticeFightOver);
        ProtocolManager.instance.AddProtocolListener((ushort)ProtoTCP13.PRACTICE_ROB_LOC, ReceivePracticeRobLocOver);
        EventManager.instance.AddEventListener(EventManager.instance, "TURN_BASED_FIGHT_OVER", OnTurnBaseFightOver);

    }
    /// <summary>
    /// True while the latest fight was against a spot's monster; a loss to a monster shows the
    /// result dialog instead of the loss panel.
    /// </summary>
    bool mIsMon;
    /// <summary>
    /// Runs after the fight animation. A loss against a player shows the loss panel with both
    /// names; any other outcome shows the result dialog for the stored mDecType.
    /// </summary>
    void OnTurnBaseFightOver(params object[] args)
    {
        if (mDecType == 101 && !mIsMon)
        {
            nExperLostPlane.gameObject.SetActive(true);

            nExperLostPlane.setName(PlayerManager.me.nick_name, mRoleName);
        }
        else
        {
            SetDecType(mDecType);
        }
    }
    /// <summary>
    /// Handles a rob result: stores power ratios for the loss panel, records the outcome and plays
    /// the fight against a player or against the spot's monster.
    /// </summary>
    void ReceivePracticeRobLocOver(params object[] args)
    {
        PracticeRobLocResp pfr = args[1] as PracticeRobLocResp;
        // Adding 1 to every power keeps each divisor above zero; my equip 99 against his 199 gives
        // 100/200 = 0.5.
        pfr.his_powers.equip += 1;
        pfr.his_powers.skill += 1;
        pfr.his_powers.mount += 1;
        pfr.his_powers.wing += 1;
        pfr.my_powers.equip += 1;
        pfr.my_powers.skill += 1;
        pfr.my_powers.mount += 1;
        pfr.my_powers.wing += 1;
        nExperLostPlane.SetFu(pfr.my_powers.equip / (float)pfr.his_powers.equip, pfr.my_powers.skill / (float)pfr.his_powers.skill, pfr.my_powers.mount / (float)pfr.his_powers.mount, pfr.my_powers.wing / (float)pfr.his_powers.wing);
        
        bool isWin = true;
        if (pfr.res == 1)
        {
            isWin = false;
        }
        // res 1 counts as a loss and any other value as a win; res 1 gives mDecType 101 and res 0
        // gives 100.
        mDecType = 100 + pfr.res;
        // Kept so the win dialog can report pfr.exp.
        mPFLR = pfr;
        mIsMon = true;
        // player_id 0 means the spot's defender is the monster of the selected item's template.
        // This relies on mCurSelectPeopleItem being set.
        if (pfr.player_id != 0)
        {
            PlayerAllInfo nPlayerInfo = new PlayerAllInfo();
            mRoleName = pfr.name;
            nPlayerInfo.id = pfr.player_id;
            nPlayerInfo.career = pfr.career;
            nPlayerInfo.sex = (byte)pfr.sex;
            nPlayerInfo.power = pfr.power;

            nPlayerInfo.hp_lim = pfr.hp;
            nPlayerInfo.guild_id = pfr.guild_id;

            nPlayerInfo.vip = pfr.vip;
            nPlayerInfo.nick_name = pfr.name;
            nPlayerInfo.guild_name = pfr.guild_name;
            nPlayerInfo.outlook_property = pfr.outlook;
            //回合制战斗
            OpenTurnBaseFightView(true);
            // The second argument is true when res was 1.
            nTurnBaseFightView.StartFight(nPlayerInfo, !isWin);
            // Cleared after the fight starts, so a loss here leads to the loss panel.
            mIsMon = false;
        }
        else
        {
            
            OpenTurnBaseFightView(true);
            nTurnBaseFightView.StartFight(mCurSelectPeopleItem.nExpTemplate, !isWin);
        }
    }

    

    /// <summary>
    /// Handles an occupy-fight result in the same way, except that only the opponent's powers get
    /// +1 and mPFLR is cleared, so a win reads as an occupation.
    /// </summary>
    void ReceivePracticeFightOver(params object[] args)
    {
        PracticeFightLocResp pfr = args[1] as PracticeFightLocResp;
        // Only the divisor side is raised here: my equip 50 against his 99 gives 50/100 = 0.5.
        pfr.his_powers.equip += 1;
        pfr.his_powers.skill += 1;
        pfr.his_powers.mount += 1;
        pfr.his_powers.wing += 1;
        nExperLostPlane.SetFu(pfr.my_powers.equip / (float)pfr.his_powers.equip, pfr.my_powers.skill / (float)pfr.his_powers.skill, pfr.my_powers.mount / (float)pfr.his_powers.mount, pfr.my_powers.wing / (float)pfr.his_powers.wing);
        bool isWin = true;
        if (pfr.res == 1)
        {
            isWin = false;
        }
        mDecType = 100 + pfr.res;
        mPFLR = null;
        mIsMon = true;

        if (pfr.player_id != 0)
        {
            PlayerAllInfo nPlayerInfo = new PlayerAllInfo();
            mRoleName = pfr.name;
            nPlayerInfo.id = pfr.player_id;
            nPlayerInfo.career = pfr.career;
            nPlayerInfo.sex = (byte)pfr.sex;
            nPlayerInfo.power = pfr.power;

            nPlayerInfo.hp_lim = pfr.hp;
			nPlayerInfo.guild_id = pfr.guild_id;
			nPlayerInfo.vip = pfr.vip;
            nPlayerInfo.nick_name = pfr.name;
            nPlayerInfo.guild_name = pfr.guild_name;

			nPlayerInfo.outlook_property = pfr.outlook;

            //回合制战斗
            OpenTurnBaseFightView(true);
            nTurnBaseFightView.StartFight(nPlayerInfo, !isWin);
            mIsMon = false;
        }
        else
        {
            
            OpenTurnBaseFightView(true);
            nTurnBaseFightView.StartFight(mCurSelectPeopleItem.nExpTemplate, !isWin);
        }
        
    }

    /// <summary>
    /// Creates the fight view once under AnimatPlane with the same scale, then shows or hides
    /// AnimatPlane; closing also resets the view.
    /// </summary>
    public void OpenTurnBaseFightView(bool isOpen)
    {
        if (nTurnBaseFightView == null)
        {
            GameObject obj = (GameObject)Instantiate(nTurnBaseFightViewTemp.gameObject);
            obj.transform.parent = AnimatPlane.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = AnimatPlane.transform.localScale;
            nTurnBaseFightView = obj.GetComponent<TurnBasedFightView>();
        }
        if (!isOpen)
        {
            nTurnBaseFightView.Reset();
        }
        AnimatPlane.SetActive(isOpen);
    }

    /// <summary>
    /// Shows or hides the dialog. The dialog is bound and its button callbacks are set on the first
    /// show; a hide before that does nothing.
    /// </summary>
    void ShowTiShi(bool isShow)
    {

        if (!isShow && nTiShiPlane == null)
        {
            return;
        }
        if (nTiShiPlane == null)
        {
            nTiShiPlane = (TiShiView)nClonePrefab.instance;
            nTiShiPlane.setEvent(TiShiBtOne, TiShiBtTwo);
        }

        nClonePrefab.SetActive(isShow);

    }
    /// <summary>
    /// 右边按钮
    /// </summary>
    public void TiShiBtTwo(GameObject go)
    {
        // Right button, routed by the dialog tag: rob a player's spot, refuse for a monster's
        // spot, or confirm a purchase.
        if (nTiShiPlane.nDataEx == "人")
        {
            ClickLueDuo();
        }
        else if (nTiShiPlane.nDataEx == "怪")
        {
            TipsManager.ShowTip("怪物无法掠夺");
        }
        else if (nTiShiPlane.nDataEx == "购买")
        {
            ClickEnter();
        }
    }
    /// <summary>
    /// 左边按钮
    /// </summary>
    public void TiShiBtOne(GameObject go)
    {
        // Left button: occupy for either spot tag, cancel a purchase, or, on the own-spot dialog,
        // send a recall once protection has ended.
        if (nTiShiPlane.nDataEx == "人" || nTiShiPlane.nDataEx == "怪")
        {
            ClickZhanLin();
            
        }
        else if (nTiShiPlane.nDataEx == "购买")
        {
            ClickCance();
        }else if(nTiShiPlane.nDataEx == "召回"){
            GetMyPracticeInfoResp infoResp = DungeonManager.instance.nMyPracticeInfoResp;
            // Recall is refused while the 1800 s protection since last_time is still running.
            long daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - infoResp.last_time);
            if (daoji > 0)
            {
                TipsManager.ShowTip("您正在保护时间，无法召回");
                return;
            }
            ProtocolManager.instance.SendMessage((ushort)ProtoTCP13.PRACTICE_RECALL_LOC, null);
            ShowTiShi(false);
        }
    }

    /// <summary>
    /// Opens the spot dialog for pi and makes it the current selection that occupy and rob act on.
    /// </summary>
    public void ClickPeople(PeopleItem pi)
    {
        DaltaVo.Log("点击了人");
        ShowTiShi(true);
        mCurSelectPeopleItem = pi;
        nTiShiPlane.setBtName("占 领", "掠 夺", 0, 0, 1);
        nTiShiPlane.nDataEx = "人";

        string notice = string.Empty;//提示信息。

        string curName = "[ffff00]";
        string lefttime = "[ffff00]";

        // No occupant detail means the spot is held by its template monster, which cannot be
        // robbed, so the tag becomes 怪.
        if (pi.mPPD == null)
        {
            nTiShiPlane.nDataEx = "怪";

            notice += "[b1967a]占   领   者：" + lefttime + pi.nExpTemplate.mon + "[-]\n";
            notice += "[b1967a]产出经验值：" + lefttime + pi.nExpTemplate.values[0].num.ToString() + "点/分[-]\n";
            notice += "[b1967a]累计经验值：" + lefttime + "0[-]\n";
            notice += "[b1967a]被掠夺次数：" + "[ff0000]不可掠夺[-]\n";
            notice += "[b1967a]保护倒计时：" + lefttime + "00:00:00" + "[-]";
        }
        else
        {
            // The rob count turns green while it is below the limit of 5.
            if (pi.mPP.rob_times < 5)
            {
                curName = "[00ff00]";
            }
            long daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - mCurSelectPeopleItem.mPP.last_time);
            notice += "[b1967a]占   领   者：" + lefttime + pi.mPPD.name + "[-]\n";
            notice += "[b1967a]产出经验值：" + lefttime + pi.nExpTemplate.values[0].num.ToString() + "点/分[-]\n";
            // Accumulated exp is the seconds since exp_time divided by 60, times the per-minute
            // rate, truncated, plus banked exp; 90 s at 20 per minute adds 30.
            notice += "[b1967a]累计经验值：" + lefttime + ((int)((TimeManager.instance.CurServerTimeSec() - pi.mPP.exp_time) / (double)MaxTimeReward * pi.nExpTemplate.values[0].num) + pi.mPP.exp).ToString() + "[-]\n";
            notice += "[b1967a]被掠夺次数：" + curName + pi.mPP.rob_times.ToString() + lefttime + "/5[-]\n";
            notice += "[b1967a]保护倒计时：" + curName + _getTimeStr(daoji);
        }
        nTiShiPlane.setDec(notice, 2, 1);
    }

    public void ClosePeople()
    {
        ShowTiShi(false);
    }

    /// <summary>
    /// Formats seconds as hh:mm:ss with two-digit fields. Negative input gives 00:00:00, 3725 gives
    /// 01:02:05, and hours above 99 get more digits.
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0)
        {
            return "00:00:00";
        }
        long time = timeTemp % 60;
        long time_f = timeTemp / 60 % 60;
        long time_h = timeTemp / 3600;
        string sec_, min_, hour_;
        sec_ = min_ = hour_ = "";
        if (time < 10)
        {
            sec_ = "0";
        }
        sec_ += time.ToString();

        if (time_f < 10)
        {
            min_ = "0";
        }
        min_ += time_f.ToString();


        if (time_h < 10)
        {
            hour_ = "0";
        }
        hour_ += time_h.ToString();

        string str = hour_ + ":" + min_ + ":" + sec_;

        return str;
    }


    /// <summary>
    /// Each time the panel is enabled, resets the dialog, fight area and loss panel, then starts
    /// the refresh loop.
    /// </summary>
    void OnEnable()
    {
        ShowTiShi(false);
        AnimatPlane.SetActive(false);
        CloseExperLostPlane();
        StartCoroutine(UpdateTime());
    }
    /// <summary>
    /// The outer loop takes a fresh snapshot of the player's practice info; the inner loop runs
    /// once per frame until DungeonManager flags that info as updated.
    /// </summary>
    IEnumerator UpdateTime()
    {
        while (true)
        {

            GetMyPracticeInfoResp mpir = DungeonManager.instance.nMyPracticeInfoResp;
            int tempExp = 0;
            if (mpir.id != 0)
            {
                ExpTemplate expTempLate = DungeonManager.instance.GetExpTemplateEx(mpir.id);
                tempExp = expTempLate.values[0].num;
            }
            while (true)
            {
                for (int i = 0; i < mPeopleItemList.Count; i++)
                {
                    mPeopleItemList[i].UpdateLabe();
                }

                // Seconds left on the CD; this is negative once the CD has passed.
                long hasTime = mpir.cd - TimeManager.instance.CurServerTimeSec();


                nTipNum = 0;
                // Rob times left = 10 - used + bought, so 7 used and 2 bought leave 5; zero or
                // less sets tip 3202.
                if (10 - mpir.times + mpir.vip_times <= 0)
                {
                    nTipNum = 3202;
                }
                string color = "[00ff00]";
                // A CD above 1800 s is shown in red and sets tip 3203, which overrides 3202.
                if (hasTime > 1800)
                {
                    color = "[ff0000]";
                }
                nExpNextTime.text = color + _getTimeStr(hasTime);
                if (hasTime > 1800)
                {
                    nTipNum = 3203;
                }

                // Exactly one of the two VIP buttons is visible: the first while the CD runs, the
                // second once it has ended.
                nVipBt.SetActive(hasTime > 0);
                nVipBtEx.SetActive(hasTime <= 0);

                nLabTimece.text = (10 - mpir.times + mpir.vip_times).ToString();

                // Breaking out makes the outer loop reread nMyPracticeInfoResp; clearing the flag
                // means this happens once per update.
                if (DungeonManager.instance.IsUpdateMyPracticeInfo)
                {
                    DungeonManager.instance.IsUpdateMyPracticeInfo = false;
                    break;
                }
                // On new occupant data, every item is cleared, then each player goes to the item
                // at its 1-based loc, paired with players_detail at the same index; a loc beyond
                // the item count is skipped.
                if (DungeonManager.instance.IsUpdatePlayerDetail)
                {
                    //清空显示
                    for (int i = 0; i < mPeopleItemList.Count; i++)
                    {
                        mPeopleItemList[i].setInfo(null, null);
                    }
                    DungeonManager.instance.IsUpdatePlayerDetail = false;
                    GetPracticePlayerDetailResp ppdr = DungeonManager.instance.nPracticePlayerDetailResp;
                    GetPracticeInfoResp pif = DungeonManager.instance.nPracticeInfo;
                    for (int i = 0; i < pif.players.Length; i++)
                    {
                        if( mPeopleItemList.Count > pif.players[i].loc-1){
                            mPeopleItemList[pif.players[i].loc-1].setInfo(ppdr.players_detail[i], pif.players[i]);
                        }
                    }
                }



                // Waits one frame before the next pass.
                yield return 0;
            }

        }
    }
    /// <summary>
    /// 点击掠夺，掠夺敌人
    /// </summary>
    public void ClickLueDuo()
    {
        // Checks run in this order: tip from UpdateTime, the rob limit of 5, whether a player
        // holds the spot, safe hours, then the defender's protection.
        if (nTipNum != 0)
        {
            TipsManager.ShowTip(nTipNum);
            return;
        }
        if (mCurSelectPeopleItem != null)
        {
            if (mCurSelectPeopleItem.mPP != null)
            {
                if (mCurSelectPeopleItem.mPP.rob_times >= 5)
                {
                    TipsManager.ShowTip("当前玩家被掠夺次数已达上限");
                    return;
                }
                else
                {
                    if (mCurSelectPeopleItem.mPP.player_id != 0)
                    {
                        if (!isCanGo())
                        {
                            return;
                        }
                        long daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - mCurSelectPeopleItem.mPP.last_time);
                        if (daoji > 0)
                        {
                            TipsManager.ShowTip("对方当前正在保护时间内，无法掠夺");
                            return;
                        }
                    }
                    else
                    {
                        TipsManager.ShowTip("坑位未被占领，无法掠夺");
                        return;
                    }
                }
            }
            else
            {
                TipsManager.ShowTip("坑位未被占领，无法掠夺");
                return;
            }
        }

        ShowTiShi(false);
        // Sends the rob request with the spot's template id; the result comes back through
        // ReceivePracticeRobLocOver.
        Facade.Instance.SendNotification(DungeonsCommand.NAME, mCurSelectPeopleItem.nExpTemplate.id, "DUNGEONS_LUEDUO");

    }

    public void ClickFriend()
    {

    }

    /// <summary>
    /// Returns false and shows a tip when TimeManager's time of day falls within the first 28800 s.
    /// 07:59 gives 28740 and 08:00 gives 28800, so both are refused; 08:01 is allowed.
    /// </summary>
    public bool isCanGo()
    {
        int hour = 0;
        int minute = 0;
        int endTime = 0;
        TimeManager.instance.GetTimeFormat(out hour, out minute, out endTime);
        int time = hour * 3600 + minute * 60;
        if (time >= 0 && time <= 28800)
        {
            TipsManager.ShowTip("当前为安全时间");
            return false;
        }
        return true;
    }
    /// <summary>
    /// 占领当前选择区域
    /// </summary>
    public void ClickZhanLin()
    {
        //提示被占领状态
        GetMyPracticeInfoResp infoResp = DungeonManager.instance.nMyPracticeInfoResp;
        // The player's own protection also blocks occupying.
        long daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - infoResp.last_time);
        if (daoji > 0)
        {
            TipsManager.ShowTip("你当前正在保护时间内，无法占领");
            return;
        }

        if (mCurSelectPeopleItem != null)
        {
            // The safe-hour check applies to any spot with mPP, held by a player or not; the
            // defender's protection check applies only to spots a player holds.
            if (mCurSelectPeopleItem.mPP != null)
            {//判断安全时间
                if (!isCanGo())
                {
                    return;
                }
            }
            if (mCurSelectPeopleItem.mPP != null && mCurSelectPeopleItem.mPP.player_id != 0)
            {
				daoji = 1800 - (TimeManager.instance.CurServerTimeSec() - mCurSelectPeopleItem.mPP.last_time);
                if (daoji > 0)
                {
                        TipsManager.ShowTip("对方当前正在保护时间内，无法占领");
                        return;
                }
            }
        }
        
        ShowTiShi(false);
        // Sends the occupy request; the fight result comes back through ReceivePracticeFightOver.
        Facade.Instance.SendNotification(DungeonsCommand.NAME, mCurSelectPeopleItem.nExpTemplate.id, "DUNGEONS_ZHANLIN");
    }

    public void ClickVip()
    {

    }
    public void ClickVipEx()
    {
        
    }

    public void ClickUpBt()
    {
        nScrollView.Scroll(-8);
    }
    public void ClickDownBt()
    {
        nScrollView.Scroll(8);
    }

    /// <summary>
    /// 打开经验副本
    /// </summary>
    /// <param name="chapter">难度</param>
    public void OpenExpPanel(int chapter)
    {
        // The practice info request uses chapter * 100 + 1, so chapter 2 sends 201.
        Facade.Instance.SendNotification(DungeonsCommand.NAME, chapter * 100 + 1, "DUNGEONS_PRACTICEINFO");

        CreateItem(chapter);

    }

    public void CloseExpPanel()
    {
        nMyPlane.SetActive(false);
        // Closing sends 0 in place of a chapter id.
        Facade.Instance.SendNotification(DungeonsCommand.NAME, 0, "DUNGEONS_PRACTICEINFO");
    }


    /// <summary>
    /// Lays out one item per template of the chapter, reusing existing items and hiding any extra
    /// ones.
    /// </summary>
    void CreateItem(int chapter)
    {
        //重设为第一格
        nSVExp.ResetPosition();

        List<ExpTemplate> tempList = null;
        if (mExpTemplateLisDict.ContainsKey(chapter))
        {
            tempList = mExpTemplateLisDict[chapter];
        }
        else
        {
            tempList = DungeonManager.instance.GetExpTemplateList(chapter);

            // Cached so later opens of the same chapter skip DungeonManager.
            mExpTemplateLisDict[chapter] = tempList;
        }
        nTempPeopleItem.SetActive(false);

        //初始化全部为否
        for (int i = 0; i < mPeopleItemList.Count; i++)
        {
            mPeopleItemList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < tempList.Count; i++)
        {
            GameObject go = null;
            PeopleItem pi = null;

            
            Vector3 tPos;
            // New items are cloned from the hidden template item and placed only once; reused
            // items keep their first position.
            if (mPeopleItemList.Count <= i)
            {
                tPos = nTempPeopleItem.transform.localPosition;
                go = (GameObject)Instantiate(nTempPeopleItem);



                pi = go.GetComponent<PeopleItem>();

                // From index 3 on, items spread out from the template item 138 apart, and even
                // indices are raised by 200: i 4 sits at +138,+200 and i 5 at +276,+0.
                tPos.x += (i-3) * 138;
                if (i % 2 == 0 && i > 2)
                {
                    tPos.y += 200;
                }
                mPeopleItemList.Add(pi);
                if (i > 2)
                {
                    go.transform.parent = nTempPeopleItem.transform.parent;
                    go.transform.localPosition = tPos;
                    go.transform.localScale = nTempPeopleItem.transform.localScale;
                }
                else
                {
                    // The first three items go beside nBossGameObject, 250 apart.
                    tPos = nBossGameObject.transform.localPosition;
                    tPos.x += i * 250;
                    go.transform.parent = nBossGameObject.transform.parent;
                    go.transform.localPosition = tPos;
                    go.transform.localScale = nTempPeopleItem.transform.localScale;
                }
            }
            else
            {
                pi = mPeopleItemList[i];
                go = pi.gameObject;
            }

            ExpTemplate et = tempList[i];
            // Binds the template, then clears occupant info until UpdateTime receives player
            // detail.
            pi.InfoBase(et);

            go.SetActive(true);

            pi.setInfo(null,null);
        }
    }
}
