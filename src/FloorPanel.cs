/*
 * Drives a tabbed dungeon panel whose floor-climbing tab renders the shared
 * DungeonChonglouStateResp held by DungeonManager: progress boxes and sliders, reward lists, reset
 * counts, a buff purchase and a VIP reset purchase. _Init calls UpdateCurFloor, which caches that
 * response in mStateResp and rebuilds every view, then starts the PlayPos and BuffTime coroutines,
 * which keep polling shared state while the panel lives. User actions check the cached state, show
 * a tip when refused, and otherwise send a PureMVC notification to DungeonsCommand, often closing
 * the panel through UIManager. _FunPanel turns an open-request string into a tab index, and
 * methods that read mStateResp need UpdateCurFloor to have run first.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using NetProtocol;
using System;
using Config;

public class FloorPanel : Panel
{
    public UIGrid nGridEx;
    public GameObject objectTemp;
    public UILabel ShowOverNum;
    public GameObject MainPlane;
    public GameObject ShowPlane;
    public UILabel TimeBT;
    public UILabel resetNum;
    public UILabel ShaoTangTime;
    /// <summary>
    /// True while a TimeShaoTang countdown coroutine runs; UpdateCurFloor checks it so a second
    /// countdown is not started, and UpdateRewardListView hides the ShaoDang button meanwhile.
    /// </summary>
    private bool isEnterShaoTang = false;
    private DungeonTemplate mCurDungeonTemplate = null;
    private List<FloorBT> floorBTList = new List<FloorBT>();
    private int mCurId = 1;
    private bool isFirst = true;
    /// <summary>
    /// Cached copy of DungeonManager.instance.chongLouStateResp, set by UpdateCurFloor; most floor
    /// methods read it without a null check.
    /// </summary>
    private DungeonChonglouStateResp mStateResp;
    public UIButton[] BTList = new UIButton[3];
    public List<UISprite> sprXing = new List<UISprite>();
    public UILabel xingNumDec;
    public GameObject nTempFloorBox;
    public GameObject nTempFloorLv0Bt;
    public GameObject nTempFloorLv1Bt;
    public GameObject nJiangLiPlane;
    private int mSecond = 600;
    private List<FloorBoxBt> mFloorBoxBtList = new List<FloorBoxBt>();
    private List<FloorLvBt> mFloorLvBt = new List<FloorLvBt>();
    public List<GameObject> nTexWuList = new List<GameObject>();
    public GameObject nLvPlane;
    /// <summary>
    /// Horizontal spacing between two level buttons, measured from the two templates in _Init;
    /// PlayPos multiplies it by the current floor to find the strip's target x.
    /// </summary>
    private float nJuLiFloat = 0;
    /// <summary>
    /// Number of progress boxes shown at once; each box stands for 10 floors, so the window covers
    /// mMaxNumBox * 10 floors.
    /// </summary>
    private int mMaxNumBox = 6;
    /// <summary>
    /// 1-based index of the first visible box; ClickUpBox and ClickDownBox keep it between 1 and 11
    /// - mMaxNumBox.
    /// </summary>
    private int mCurIndex = 1;
    public GameObject nItemPlane;
    public GameObject tempItem;
    private List<JiangLiItem> mJiangLiItemList = new List<JiangLiItem>();
    public GameObject nBuffPlane;
    public UISlider nSlider;
    public UISlider nSliderMax;

    private int mCurLv = 0;
    /// <summary>
    /// Set only until the first UpdateCurFloor call, which uses it to record the level strip's
    /// starting position once.
    /// </summary>
    private bool mIsStar = true;
    /// <summary>
    /// Local position of nLvPlane at the first refresh; PlayPos measures every target from it.
    /// </summary>
    private Vector3 mBeginPos = Vector3.zero;
    private float mSpeed = 5;
    public GameObject ExObj;
    public UILabel nZhanLi;
    public UILabel nZhanLiAdd;
    public GameObject TiaoZhanPlane;
    public UILabel nChongLouLab;
    public UILabel nMyLab;
    public UILabel nJiangLiLab;
    public UILabel nBuffDec;
    public UILabel nBuffTime;
    public UILabel nBuffJie;
    public GameObject nIsMoveMail;
    public UILabel nGuanDec;
    public GameObject nVipPanel;
    public UILabel nVipDec;
    public UILabel nVipCanceDec;
    public UILabel nVipEnterDec;
    /// <summary>
    /// 1 when the VIP dialog offers a paid reset, 0 when it only links to the VIP privilege panel;
    /// VipEnter branches on it.
    /// </summary>
    private int mVipType = 0;
    /// <summary>
    /// Gold price of the next VIP reset, set by ShowVipPanel and compared with the player's gold in
    /// VipEnter.
    /// </summary>
    private int mVipMoney = 0;
    public UITable nTabl;
    private float mSizePosX = 0;
    public UILabel nGuaiWu;
    public GameObject nTempSlotPos;
    public UILabel nDecEx;
    public UIButton nBufBt;
    public UIButton nTiaoZhanBt;
    public UIButton nShaoDangBt;
    public UIButton nRestBt;

    public bool nIsLast = false;
    #region 主页面 
    public List<UIToggle> nToggleBT = new List<UIToggle>();
    public List<GameObject> nTogglePlane = new List<GameObject>();
    /// <summary>
    /// UI open-check ids, one per tab index; OpenPanel reads mUIId[i] for each toggle, so it needs
    /// at least as many entries as nToggleBT.
    /// </summary>
    private int[] mUIId = new int[] { 19, 25, 60, 83, 87, 40 };
    public GameObject[] nEnterCanece = new GameObject[3];
    private List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();
    /// <summary>
    /// Stays true until OpenPanel first runs; IsCanOpen and IsCanOpenNew do nothing before that.
    /// </summary>
    private bool nIsFirst = true;

    public UIButton nDesBt;
    public GameObject nTips;

    #endregion
    /// <summary>
    /// Hides the button and clone templates and binds red-point keys to the tab hints, then wires
    /// the help button. The keys go to tabs 0, 1, 2 and 4; tab 3 gets none.
    /// </summary>
    protected override void _FirstInit()
    {
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);
        btnGrid.Reposition();

        RedPointManager.instance.bindView("FB_JING_DI", nToggleBT[0].GetComponent<UIButton>().hint);
        RedPointManager.instance.bindView("FB_FLOOR_PANEL", nToggleBT[1].GetComponent<UIButton>().hint);
        RedPointManager.instance.bindView("FB_QI_YU", nToggleBT[2].GetComponent<UIButton>().hint);
        RedPointManager.instance.bindView("FB_BOSS_HOME", nToggleBT[4].GetComponent<UIButton>().hint);

        Pool.GetComponent<UIEventListener>(nDesBt).onClick = OnClickHelpBt;
    }

    /// <summary>
    /// Shows a fixed rich-text help string as a TextTip placed at nTips' local position under
    /// nTips' parent.
    /// </summary>
    void OnClickHelpBt(GameObject go)
    {
        string str = "1、神兵激活后获得[00ff00]永久属性[-]，不会掉落\n2、第一把神兵在神兵天器功能开启后获得，其余神兵[00ff00]依次开启激活[-]\n3、神兵的激活条件为前一把神兵升至满级且需要消耗一定激活材料\n4、神兵的升级需要玩家消耗一定的[00ff00]神兵碎片[-]\n5、神兵碎片可以点击[00ff00]面板按钮[-]前往相应玩法获取\n6、神兵每升十级即可提高一星，各神兵星数不等，最高10星";
        TextTip.show(str, nTips.transform.parent, nTips.transform.localPosition, true);
    }

    /// <summary>
    /// Makes one tab the only active toggle and visible plane, and shows or hides each tab button
    /// by whether its mUIId entry is open for the player. nTogglePlane must be at least as long as
    /// nToggleBT.
    /// </summary>
    private void OpenPanel(int index)
    {
        nIsFirst = false;
        for (int i = 0; i < nToggleBT.Count; i++)
        {
            nToggleBT[i].value = (i == index);
            nTogglePlane[i].SetActive(i == index);
            // Tab buttons are hidden per feature unlock, and the grid is repositioned afterwards
            // so the hidden ones leave no gaps.
            nToggleBT[i].gameObject.SetActive(PlayerManager.instance.isOpenUI(mUIId[i]));
        }
        nGridEx.Reposition();
    }

    /// <summary>
    /// Forwards to every tab plane that carries a DungeonTeamPanel; planes without one are skipped.
    /// </summary>
    public void ShowBeginTeam()
    {
        for (int i = 0; i < nTogglePlane.Count; ++i)
        {
            DungeonTeamPanel panel = nTogglePlane[i].GetComponent<DungeonTeamPanel>();
            if (panel != null)
            {
                panel.ShowBeginPlane();
            }
        }
    }

    /// <summary>
    /// Passes the dungeon and team ids to every tab plane that has a DungeonTeamPanel.
    /// </summary>
    public void AutoTeam(int dungeonId, int teamId)
    {
        for (int i = 0; i < nTogglePlane.Count; ++i)
        {
            DungeonTeamPanel panel = nTogglePlane[i].GetComponent<DungeonTeamPanel>();
            if (panel != null)
            {
                panel.AutoTeam(dungeonId, teamId);
            }
        }
    }

    /// <summary>
    /// Opens a tab from a request string: a plain number N opens tab N-1, any string containing '_'
    /// or the word "team" opens tab index 3, and a three-part string also auto-joins a team. For
    /// example "4_12_3" opens index 3 and calls AutoTeam(12, 3). Any other non-numeric string makes
    /// int.Parse throw.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        RedPointManager.instance.updateRedPoint("FB_FLOOR_PANEL", 0);

        DungeonManager.instance.ShowHongDianBoss();
        // The split is kept in strList, so the ids can still be read after funType is replaced by
        // "4".
        string[] strList = funType.Split('_');
        if (strList.Length > 1)
        {
            funType = "4";
        }
        bool beginTeam = false;
        if (funType == "team")
        {
            funType = "4";
            beginTeam = true;
        }
        nIsLast = false;
        nLastDungeonData = funType;
        // funType is 1-based, so "1" becomes tab index 0.
        int index = int.Parse(funType) - 1;
        OpenPanel(index);

        // Tabs above index 2 pick a sub-button: first the one matching funType - 4 (0 for "4"),
        // then the first active sub-button is toggled on.
        if (index > 2)
        {
            int i = int.Parse(funType) - 4;
            if (i < btnList.Count)
            {
                btnList[i].GetComponent<UIToggle>().value = true;
            }
            for (int j = 0; j < btnList.Count; ++j)
            {
                if (btnList[j].gameObject.activeInHierarchy)
                {
                    btnList[j].GetComponent<UIToggle>().value = true;
                    break;
                }
            }
            btnGrid.Reposition();
        }

        if (beginTeam)
        {
            ShowBeginTeam();
        }

        // Exactly three parts means tag, dungeon id, team id; strings with two parts only switch
        // the tab.
        if (strList.Length == 3)
        {
            int dungeonId = int.Parse(strList[1]);
            int teamId = int.Parse(strList[2]);
            AutoTeam(dungeonId, teamId);
        }
    }

    /// <summary>
    /// Re-runs OpenPanel for the currently checked tab, which also re-applies the unlock checks to
    /// the tab buttons.
    /// </summary>
    public void IsCanOpen()
    {
        if (nIsFirst) return;

        for (int i = 0; i < nToggleBT.Count; i++)
        {
            if (nToggleBT[i].value)
            {
                OpenPanel(i);
                break;
            }
        }
    }

    /// <summary>
    /// Hides every tab plane without changing which toggle is checked.
    /// </summary>
    public void IsCanOpenNew()
    {
        if (nIsFirst) return;
        for (int i = 0; i < nToggleBT.Count; i++)
        {
            nTogglePlane[i].SetActive(false);
        }
    }

    /// <summary>
    /// Waits one frame before opening the first tab, then yields once more.
    /// </summary>
    IEnumerator ShowPlaneEx()
    {
        yield return 0;
        OpenPanel(0);
        yield return 0;
    }
    /// <summary>
    /// Parses a delimited integer list with optional braces, for example "{3,20,30}" with ',' gives
    /// [3, 20, 30]. Null or empty input gives an empty list; an empty segment such as a trailing
    /// separator makes int.Parse throw.
    /// </summary>
    private List<int> GetInt(string nameStr, char c)
    {
        List<int> tempList = new List<int>();
        if (nameStr == string.Empty || nameStr == null) return tempList;
        
        string sstempb = nameStr.Replace("{", string.Empty);
        sstempb = sstempb.Replace("}", string.Empty);
        char[] arrTempb = sstempb.ToCharArray();

        string tempstr = string.Empty;
        // Characters build up in tempstr until the separator is met, then the finished number is
        // stored and the buffer cleared.
        for (int i = 0; i < arrTempb.Length; i++)
        {
            if (arrTempb[i] == c)
            {
                tempList.Add(int.Parse(tempstr));
                tempstr = string.Empty;
            }
            else
            {
                tempstr += arrTempb[i];
            }
        }
        // The last number has no trailing separator, so it is added after the loop.
        tempList.Add(int.Parse(tempstr));
        return tempList;
    }

    /// <summary>
    /// Reads VIP privilege 16 as a list whose first entry is compared with vip_reset_times as the
    /// daily purchase limit, and whose later entries give the price of each purchase. With
    /// "{3,20,30}": after 0 purchases the price is tempList[1] = 20, after 1 it is tempList[2] =
    /// 30, after 2 the list runs out and it falls back to tempList[1] = 20; remaining is 3 minus
    /// purchases.
    /// </summary>
    public void ShowVipPanel()
    {
        int lvlEx = PlayerManager.me.vip;
        // VIP value 98 is looked up as level 1.
        if (PlayerManager.me.vip == 98) lvlEx = 1;
        string tempStr = VipManager.instance.GetVipPrivilege(lvlEx, 16);
        List<int> tempList = GetInt(tempStr,',');
        mVipMoney = 0;
        // With no privilege data the limit becomes 0, so the dialog takes the no-purchase branch.
        if (tempList.Count == 0)
        {
            tempList.Add(0); tempList.Add(0);
        }
        if (mStateResp.vip_reset_times < tempList[0])
        {
            int tempNum = 0;
            // When the per-purchase prices run out, the first price is reused.
            if (tempList.Count > mStateResp.vip_reset_times + 1)
            {
                tempNum = tempList[mStateResp.vip_reset_times + 1];
            }
            else
            {
                tempNum = tempList[1];
            }
            mVipType = 1;
            mVipMoney = tempNum;
            nVipDec.text = "[f7e5b5]本次购买消耗" + tempNum.ToString() + "元宝\n(今日还可购买" + (tempList[0] - mStateResp.vip_reset_times).ToString() + "次)[-]";
            nVipCanceDec.text = "取消";
            nVipEnterDec.text = "确定";
        }
        else
        {
            mVipType = 0;
            // At looked-up level 10 or above the message only reports that purchases are used up;
            // lower levels are told that a higher VIP level gives more.
            if (lvlEx >= 10)
            {
                nVipDec.text = "[fff600]您的VIP等级已满[-]\n[f7e5b5]今日购买次数已用完[-]";
            }
            else
            {
                nVipDec.text = "[fff600]今日已购买" + mStateResp.vip_reset_times.ToString() + "次，购买次数不足[-]\n[f7e5b5]提升VIP等级可获得更多次数[-]";
            }
            nVipCanceDec.text = "取消";
            nVipEnterDec.text = "查看特权";
        }
        nVipPanel.SetActive(true);
    }

    public void VipCance()
    {
        nVipPanel.SetActive(false);
    }

    /// <summary>
    /// Confirm handler for the VIP dialog. Type 0 opens the VIP privilege panels; type 1 sends the
    /// VIP reset request when gold covers mVipMoney, else opens the charge panel and returns with
    /// the dialog still open.
    /// </summary>
    public void VipEnter()
    {

        if (mVipType == 0)
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("vip_show_panels");
        }
        else if (mVipType == 1)
        {
            // The charge panel gets this panel's prefab path and funEx "2", which _FunPanel would
            // turn into tab index 1.
            if (PlayerManager.me.gold < mVipMoney)
            {
                CloseParam param = new CloseParam();
                param.name = "UI/Prefab/Dungeons/FloorPanel";
                param.funEx = "2";
                JumpChargePanel.Show(param);
                return;
            }
            PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_VIP_RESET_FLOOR");
        }
        nVipPanel.SetActive(false);
    }

    /// <summary>
    /// Does nothing while the challenge button is disabled, and refuses once current passes 100;
    /// otherwise enters the floor through ClickOK.
    /// </summary>
    public void ShowTiaoZhanPlane()
    {
        if (!nTiaoZhanBt.isEnabled)
        {
            return;
        }

        if (mStateResp.current > 100)
        {
            TipsManager.ShowTip("恭喜你已达到最高层,无法再挑战");
            return;
        }

        ClickOK();
    }

    public void CloseTiaoZhanPlane()
    {
        TiaoZhanPlane.SetActive(false);
    }

    /// <summary>
    /// Endless per-frame loop refreshing the buff countdown, the power labels and the next buff
    /// price from DungeonManager's buff response.
    /// </summary>
    IEnumerator BuffTime()
    {
        long timeTemp = 0;
        while (true)
        {
            // Seconds left of the buff: its end time minus server time. Example 3725 s gives
            // 01:02:05.
            timeTemp = DungeonManager.instance.nDungeonChonglouBuffResp.time - TimeManager.instance.CurServerTimeSec();
            if (timeTemp > 0)
            {
                // Each part is padded to two digits; hours are not wrapped, so 100 hours shows as
                // "100".
                long miao = timeTemp % 60;
                long fen = (timeTemp / 60) % 60;
                long shi = timeTemp / 3600;
                string miaoStr = string.Empty;
                string fenStr = string.Empty;
                string shiStr = string.Empty;
                if (miao < 10)
                {
                    miaoStr = "0";
                }
                miaoStr += miao.ToString();

                if (fen < 10)
                {
                    fenStr = "0";
                }
                fenStr += fen.ToString();

                if (shi < 10)
                {
                    shiStr = "0";
                }
                shiStr += shi.ToString();

                nBuffTime.text = "[ff0000]  (" + shiStr + ":" + fenStr + ":" + miaoStr + ")";
                int tempPower = 0;
                float ratio = 0;
                if (PlayerManager.me.career == 100)
                {
                    Config.Powercfg pc = PlayerManager.instance.GetPowerCfg("max_attack");
                    tempPower = PlayerManager.me.min_attack + PlayerManager.me.max_attack;
                    ratio = pc.propertyvalue / 200.0f;
                }
                else if (PlayerManager.me.career == 200)
                {
                    Config.Powercfg pc = PlayerManager.instance.GetPowerCfg("max_magic_attack");
                    tempPower = PlayerManager.me.min_magic_attack + PlayerManager.me.max_magic_attack;
                    ratio = pc.propertyvalue / 200.0f;
                }
                else if (PlayerManager.me.career == 300)
                {
                    Config.Powercfg pc = PlayerManager.instance.GetPowerCfg("max_taoist_attack");
                    tempPower = PlayerManager.me.min_taoist_attack + PlayerManager.me.max_taoist_attack;
                    ratio = pc.propertyvalue / 200.0f;
                }
				tempPower = (int)(tempPower * ratio);
                nZhanLi.text = PlayerManager.me.power.ToString();
                nZhanLiAdd.text = "[00ff00]  +" + DungeonManager.instance.nDungeonChonglouBuffResp.power.ToString();
            }
            else
            {
                nBuffTime.text = string.Empty;
                nZhanLiAdd.text = string.Empty;
                nZhanLi.text = PlayerManager.me.power.ToString();
                // Once the buff expires its level is zeroed in the shared response, so the price
                // below falls back to the level-0 cost.
                DungeonManager.instance.nDungeonChonglouBuffResp.level = 0;
            }
            nDecEx.text = string.Empty;
            nBufBt.isEnabled = true;
            // Buff price is 10 * level + 10 gold: 10 at level 0, 50 at level 4. Level 5 or higher
            // disables buying.
            if (DungeonManager.instance.nDungeonChonglouBuffResp.level < 5)
            {
                string tempColor = "[ff0000]";
                // The price shows green when the player's gold covers it and red otherwise.
                if (PlayerManager.me.gold >= 10 * DungeonManager.instance.nDungeonChonglouBuffResp.level + 10)
                {
                    tempColor = "[00ff00]";
                }
                nBuffJie.text = tempColor + (10 * DungeonManager.instance.nDungeonChonglouBuffResp.level + 10).ToString();
            }
            else
            {
                nBuffJie.text = "无法购买";
                nBuffJie.gameObject.SetActive(false);
                nDecEx.text = "已达上限，无法购买";
                nBufBt.isEnabled = false;
            }

            // Asks the table to relayout every frame because label widths change with the
            // countdown text.
            nTabl.repositionNow = true;
            yield return 0;
        }
    }

    /// <summary>
    /// Fills the buff dialog with the next bonus percent, using the same 10 * level + 10 formula as
    /// the price, and shows confirm and cancel buttons below level 5 or only the third button at
    /// the maximum.
    /// </summary>
    public void ShowBuffPlane()
    {
        if (DungeonManager.instance.nDungeonChonglouBuffResp.level < 5)
        {
            nBuffDec.text = "攻击属性[00ff00]  +" + (10 * DungeonManager.instance.nDungeonChonglouBuffResp.level + 10).ToString() + "%[-]";
            nEnterCanece[0].SetActive(true);
            nEnterCanece[1].SetActive(true);
            nEnterCanece[2].SetActive(false);
        }
        else
        {
            nBuffDec.text = "属性已经达到最大值";
            nEnterCanece[0].SetActive(false);
            nEnterCanece[1].SetActive(false);
            nEnterCanece[2].SetActive(true);
        }
       
        nBuffPlane.SetActive(true);
    }

    public void CloseBuffPlane()
    {
        nBuffPlane.SetActive(false);
    }

    /// <summary>
    /// Checks gold before level, so a player short of gold is sent to the charge panel even at the
    /// maximum level. On success it sends the buff request and closes the dialog.
    /// </summary>
    public void EnterBuff()
    {
        if (PlayerManager.me.gold < 10 * DungeonManager.instance.nDungeonChonglouBuffResp.level + 10)
        {
            TipsManager.ShowTip(232);
            CloseParam param = new CloseParam();
            param.name = "UI/Prefab/Dungeons/FloorPanel";
            param.funEx = "2";
            JumpChargePanel.Show(param);
            nBuffPlane.SetActive(false);
            return;
        }

        if (DungeonManager.instance.nDungeonChonglouBuffResp.level >= 5)
        {
            TipsManager.ShowTip("属性已经达到最高级");
            return;
        }
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BUF");
        CloseBuffPlane();
    }

    public void ShowJiangLiItem()
    {
        nItemPlane.SetActive(true);
    }

    public void CloseJiangLiItem()
    {
        nItemPlane.SetActive(false);
    }

    #region 新的奖励面板

    private List<UIButton> btnList = new List<UIButton>();
    private List<GameObject> viewList = new List<GameObject>();
    private string[] btnNameList = new string[] { "七天开服活动", "帮会活动", "投资基金" }; //key
    private string[] btnViewPathList = new string[] { "UI/Prefab/ExcitingAct/testzzz", "UI/Prefab/ExcitingAct/GuildActComPanel", "UI/Prefab/ExcitingAct/GoldInvestment" }; //value
    public GameObject btnTmplet;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public GameObject cloneTmplet;
    public FloorPanelRewaedListView nRewardLastView;
    public UILabel nTopFloorlabel;
    public UILabel nCurFloorlabel;
    public UILabel nRecommandPowerlabel;
    public UIScrollView nRewardScrollView;
    /// <summary>
    /// Refreshes the top and current floor labels, the recommended power, which of the ShaoDang and
    /// reset buttons show, and the five-milestone reward preview. Does nothing while mStateResp is
    /// null.
    /// </summary>
    private void UpdateRewardListView()
    {
        if (mStateResp != null)
        {
            nTopFloorlabel.text = mStateResp.max.ToString();
            int tempCurLayer = mStateResp.current;
            // Current floor is capped at 100 for display and for the template lookup.
            tempCurLayer = tempCurLayer <= 100 ? tempCurLayer : 100;
            nCurFloorlabel.text = tempCurLayer.ToString();

            // Template lookups use the dungeon id from the first entry of DungeonFloorInfoList
            // plus a floor number.
            DungeonTemplate tempDungeonTemplate = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id, tempCurLayer);
            if (tempDungeonTemplate != null)
            {
                nRecommandPowerlabel.text = tempDungeonTemplate.enterPower.ToString();
            }

            // ShaoDang shows only while every floor up to current has been reached before (max >=
            // current) and no countdown runs; reset shows once current passes max. The two
            // conditions are opposite, so exactly one shows outside a countdown.
            nShaoDangBt.gameObject.SetActive(mStateResp.max >= mStateResp.current && !isEnterShaoTang);
            nRestBt.gameObject.SetActive(mStateResp.max < mStateResp.current);

            List<Config.Goodscfg> tempCfgList = new List<Config.Goodscfg>();
            List<int> posList = new List<int>();
            // While current is 80 or less, picks the next five multiples of 5 at or above current.
            // Example current 12: 11 goes to 15, then 20, 25, 30, 35; current 10 gives 10 to 30.
            // From 81 on the list is fixed at 80 to 100.
            if (mStateResp.current - 1 < 80)
            {
                int tempNum = mStateResp.current - 1;

                for (int n = 0; n < 5; n++)
                {
                    // 5 - n % 5 + n rounds n up to the next multiple of 5 strictly above it, so
                    // each pass advances by one milestone.
                    tempNum = 5 - tempNum % 5 + tempNum;
                    posList.Add(tempNum);
                }
            }
            else
            {
                posList = new List<int>() { 80, 85, 90, 95, 100 };
            }

            for (int i = 0; i < posList.Count; i++)
            {
                DungeonTemplate tempTemplate = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id, posList[i]);
                // Stops at the first milestone whose template has no required items, so
                // tempCfgList can be shorter than posList.
                if (tempTemplate.towerMustItems.Count <= 0)
                {
                    break;
                }
                Config.Goodscfg tempTestGoodsCfg = ItemManager.instance.GetGoodsCfg(tempTemplate.towerMustItems[0].type);
                tempCfgList.Add(tempTestGoodsCfg);
            }
            // The view receives all five floors but only the item configs collected before any
            // stop.
            nRewardLastView.SetInfo(posList, tempCfgList);
        }
    }
    #endregion

    /// <summary>
    /// Builds up to ten reward rows for floors 10, 20 ... 100, reusing rows from earlier calls and
    /// cloning tempItem for new ones; the template itself stays hidden.
    /// </summary>
    public void ClickItem()
    {
        tempItem.SetActive(false);
        for (int i = 0; i < 10; i++)
        {
            // Stops at the first floor without required items; rows past it keep whatever they
            // showed before.
            DungeonTemplate tempTemplate = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id, (i + 1) * 10);
            if (tempTemplate.towerMustItems.Count <= 0)
            {
                break;
            }
            Config.Goodscfg tempTestGoodsCfg = ItemManager.instance.GetGoodsCfg(tempTemplate.towerMustItems[0].type);
            GameObject tempObj = null;
            JiangLiItem tempItemScript = null;
            // Only indexes beyond the cached list are cloned, so repeated refreshes do not grow
            // the list.
            if (i >= mJiangLiItemList.Count)
            {
                Vector3 tempNDecPos = tempItem.transform.localPosition;
                tempObj = (GameObject)GameObject.Instantiate(tempItem);
                // Each new row is placed 50 units below the template per index: row 3 sits 150
                // below.
                tempNDecPos.y -= (50 * i);
                tempItemScript = tempObj.GetComponent<JiangLiItem>();
                tempObj.transform.parent = tempItem.transform.parent;
                tempObj.transform.localScale = tempItem.transform.localScale;
                tempObj.transform.localPosition = tempNDecPos;

                mJiangLiItemList.Add(tempItemScript);
            }
            else
            {
                tempObj = mJiangLiItemList[i].gameObject;
                tempItemScript = mJiangLiItemList[i];
            }
            // A row whose goods config is missing is still shown but keeps its old contents.
            if (tempTestGoodsCfg != null)
            {
                tempItemScript.setInfo((i + 1) * 10, tempTestGoodsCfg.goodsName, tempTemplate.towerMustItems[0].num);
            }
            tempObj.SetActive(true);
        }
    }

    /// <summary>
    /// Scrolls the box window up one step. With mMaxNumBox 6 the index stops at 5, whose window
    /// covers floors 50 to 100.
    /// </summary>
    public void ClickUpBox()
    {
        if (mCurIndex < 11 - mMaxNumBox)
        {
            mCurIndex++;
            CreateFloorBoxBT();
        }
    }

    /// <summary>
    /// Scrolls the box window down one step, stopping at index 1 (floors 10 to 60).
    /// </summary>
    public void ClickDownBox()
    {
        if (mCurIndex > 1)
        {
            mCurIndex--;
            CreateFloorBoxBT();
        }
    }

    public void CreateFloorLvBT()
    {
    }

    /// <summary>
    /// Endless coroutine that places the level strip at mBeginPos.x - current * nJuLiFloat. While
    /// at or past that target it polls once a second; when current changes it steps x by -15 per
    /// frame, or by +35 per frame after current drops below the level it last recorded.
    /// </summary>
    IEnumerator PlayPos()
    {
        // The first target is computed from the same current value, so the strip starts already in
        // place and goes straight to polling.
        Vector3 pos = mBeginPos;
        mCurLv = mStateResp.current;
        pos.x -= (mCurLv * nJuLiFloat);
        float tempPos = mBeginPos.x - mStateResp.current * nJuLiFloat;
        while (true)
        {
            nLvPlane.transform.localPosition = pos;
            if (pos.x <= tempPos)
            {
                mCurLv = mStateResp.current;
                while (true)
                {
                    if (mCurLv > mStateResp.current)
                    {
                        break;
                    }
                    if (pos.x > tempPos)
                    {
                        break;
                    }
                    tempPos = mBeginPos.x - mStateResp.current * nJuLiFloat;
                    yield return new WaitForSeconds(1.0f);
                }
            }

            // A lower current, for example after a reset, sends the strip back by 35 per frame
            // until it reaches the new target.
            if (mCurLv > mStateResp.current)
            {
                tempPos = mBeginPos.x - mStateResp.current * nJuLiFloat;
                while (true)
                {
                    nLvPlane.transform.localPosition = pos;
                    if (pos.x >= tempPos)
                    {
                        mCurLv = mStateResp.current;
                        break;
                    }
                    pos.x += 35;
                    yield return 0;
                }
            }

            pos.x -= 15;
            yield return 0;
        }
    }

    /// <summary>
    /// Shows mMaxNumBox boxes for the window that starts at mCurIndex, cloning the hidden template
    /// on first use and reusing clones afterwards, then sets both sliders for that window.
    /// </summary>
    public void CreateFloorBoxBT()
    {
        nTempFloorBox.SetActive(false);
        for (int i = 0; i < mMaxNumBox; i++)
        {
            GameObject tempObj = null;
            FloorBoxBt tempItemScript = null;
            if (i >= mFloorBoxBtList.Count)
            {
                Vector3 tempNDecPos = nTempFloorBox.transform.localPosition;
                // Clones are spread over 800 units: with 6 boxes they sit about 133.3 apart, the
                // first one step right of the template.
                tempNDecPos.x += 800.0f / mMaxNumBox * (i + 1);

                tempObj = (GameObject)GameObject.Instantiate(nTempFloorBox);
                tempItemScript = tempObj.GetComponent<FloorBoxBt>();
                tempObj.transform.parent = nTempFloorBox.transform.parent;
                tempObj.transform.localScale = nTempFloorBox.transform.localScale;
                tempObj.transform.localPosition = tempNDecPos;

                mFloorBoxBtList.Add(tempItemScript);
            }
            else
            {
                tempObj = mFloorBoxBtList[i].gameObject;
                tempItemScript = mFloorBoxBtList[i];
            }
            tempObj.SetActive(true);
            // Box i stands for floor (mCurIndex + i) * 10 and is marked reached when that floor is
            // at or below current.
            int fId = (mCurIndex + i) * 10;
            tempItemScript.setInfo(fId, (fId <= mStateResp.current));
        }

        // Progress measured in units of the window: with 6 boxes, current 31 and index 1 gives
        // 30/60 = 0.5, and index 2 subtracts 1/6, giving about 0.333. nSliderMax applies the same
        // formula to max.
        nSlider.value = (mStateResp.current - 1) * 1.0f / (mMaxNumBox * 10) - (mCurIndex - 1) * 1.0f / mMaxNumBox;
        nSliderMax.value = mStateResp.max * 1.0f / (mMaxNumBox * 10) - (mCurIndex - 1) * 1.0f / mMaxNumBox;
    }
    /// <summary>
    /// Holds the normalized tab string last passed to _FunPanel.
    /// </summary>
    public string nLastDungeonData = string.Empty;
    /// <summary>
    /// Performs only the no-floors check that shaoTang also makes, showing the same tip.
    /// </summary>
    public void showShaoTangPanel()
    {
        if (mStateResp.current > mStateResp.max || mStateResp.max == 0)
        {
            TipsManager.ShowTip("没有可扫荡的层数");
            return;
        }
    }

    /// <summary>
    /// Per-open setup: measures the level spacing, fills the ranking labels and closes every
    /// sub-dialog before refreshing. UpdateCurFloor must run before PlayPos starts, because PlayPos
    /// reads mStateResp, mBeginPos and nJuLiFloat at once.
    /// </summary>
    protected override void _Init()
    {
        int tempInd = 0;

        nSlider.IsOpenEx();
        nSliderMax.IsOpenEx();

        isEnterShaoTang = false;
        // Spacing is the x difference between the level-0 and level-1 template buttons.
        nJuLiFloat = -nTempFloorLv0Bt.transform.localPosition.x + nTempFloorLv1Bt.transform.localPosition.x;
        nChongLouLab.text = BillboardManager.instance.nChongLouPaiHang;
        nMyLab.text = BillboardManager.instance.nMyPaiHan;
        nZhanLi.text = PlayerManager.me.power.ToString();
        TiaoZhanPlane.SetActive(false);
        nItemPlane.SetActive(false);
        nBuffPlane.SetActive(false);
        nVipPanel.SetActive(false);

        
        UpdateCurFloor();
        StartCoroutine(PlayPos());

        StartCoroutine(BuffTime());
    }

    public void setShowPlane()
    {
        MainPlane.SetActive(false);
    }

    /// <summary>
    /// Counts down timeDp seconds, one label update per second, then tries to enter the next floor.
    /// </summary>
    IEnumerator TimeGotoBack(int timeDp)
    {
        for (int i = 0; i < timeDp; i++)
        {
            TimeBT.text = "扫荡中，" + (timeDp - i).ToString() + "秒后进入下一层";
            yield return new WaitForSeconds(1.0f);
        }
        EnterNextFloor();
        yield return 0;
    }

    /// <summary>
    /// Tells DungeonsCommand to quit the dungeon, then closes this panel.
    /// </summary>
    public void BackBT()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_QUIT");
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }

    /// <summary>
    /// 进入下一层
    /// </summary>
    public void EnterNextFloor()
    {
        // Refused at exactly floor 100; otherwise requests the next floor and closes the panel.
        if (mStateResp.current == 100)
        {
            TipsManager.ShowTip("副本已通关最高层,无法进入下一层");
            return;
        }

        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_ENTER_NEXT_CHONGLOU");
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }

    public void ClickClosePlane()
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }

    public void EnterBT()
    {
        MainPlane.SetActive(true);
        ShowPlane.SetActive(false);
    }

    public void CloseBT()
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }


    /// <summary>
    /// Clones objectTemp at the template's own position and appends it to floorBTList, which
    /// ClickFloorBT indexes by button id; buttons must be created in id order for those indexes to
    /// match.
    /// </summary>
    public void createFloorBt(int floorId)
    {
        GameObject tempObj = null;
        FloorBT tempItemScript = null;
        tempObj = (GameObject)GameObject.Instantiate(objectTemp);
        tempItemScript = tempObj.GetComponent<FloorBT>();

        floorBTList.Add(tempItemScript);

        tempObj.SetActive(true);
        tempObj.transform.parent = objectTemp.transform.parent;
        tempObj.transform.localPosition = objectTemp.transform.localPosition;
        tempObj.transform.localScale = objectTemp.transform.localScale;

        tempItemScript.setId(floorId);
    }

    /// <summary>
    /// Leaves the panel in its default layout for the next open: every tab plane hidden, MainPlane
    /// shown, ShowPlane hidden. Each object is null-checked first.
    /// </summary>
    protected override void _Dispose()
    {
        if(nTogglePlane != null)
        {
            for (int i = 0; i < nTogglePlane.Count; ++i)
            {
                if(nTogglePlane[i] != null)
                {
                    nTogglePlane[i].SetActive(false);
                }
            }
        }

        if (MainPlane != null)
        {
            MainPlane.SetActive(true);
        }
        if (ShowPlane != null)
        {
            ShowPlane.SetActive(false);
        }
    }

    public void addFlooBT(int id, FloorBT bt)
    {

    }

    /// <summary>
    /// Enters the floor dungeon. The entry conditions are checked against the template for the
    /// current floor taken from DungeonManager's state, not from mStateResp, and a failure shows
    /// their error text.
    /// </summary>
    public void ClickOK()
    {
        DungeonChonglouStateResp tempChonglouState = DungeonManager.instance.chongLouStateResp;
        DungeonTemplate tempDungeonCfg = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id,tempChonglouState.current);
        string tempErrorStr = string.Empty;

        if (!DungeonManager.instance.IsOpenDungeon(tempDungeonCfg.conds, out tempErrorStr, 0, 0))
        {
            TipsManager.ShowTip(tempErrorStr);
            return;
        }


        DungeonEnterReq tempReq = new DungeonEnterReq();
        tempReq.dungeon_id = DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id;
        // The layer sent is mCurId, which starts at 1.
        tempReq.dungeon_layer = (short)mCurId;

        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, tempReq, "DUNGEONS_FLOOR_ENTER");
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
        // Recorded after the close call; the value "2" matches the funEx used when returning from
        // the charge panel.
        DungeonManager.instance.mLastChongLouData = "2";
    }

    /// <summary>
    /// Shows a compare tip and item tips for the reward of floor (ID + 1) * 5, for example ID 3
    /// gives floor 20. ID must be a valid index into floorBTList.
    /// </summary>
    public void ClickFloorBT(int ID)
    {
        int tempId = (ID + 1) * 5;
        if (ID == 0)
        {
            tempId = 5;
        }
        DungeonTemplate tempDungeonCfg = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id, tempId);
        if (tempDungeonCfg != null)
        {
            GameObject tempGo = Pool.Get("UI/Prefab/Backpack/CompareTip", floorBTList[ID].transform);
            float tempDe = 1.0f;
            // The tip goes above the button (y 250) when the button sits in the lower half of its
            // parent's space, and below it (y -50) when the button is above centre.
            if (floorBTList[ID].transform.localPosition.y + floorBTList[ID].transform.parent.transform.localPosition.y > 0)
            {
                tempDe = -1.0f;
            }
            tempGo.transform.localPosition = new Vector3(100, 100 + 150 * tempDe, 0);

            if (tempDungeonCfg.towerMustItems.Count > 0)
            {
                NewNormalTips tempTips = UIManager.instance.CreateTips();
                tempTips.ShowTips(tempDungeonCfg.towerMustItems[0].type);
            }
        }
    }

    public void PaiHangO()
    {
        BillboardManager.instance.ShowPaiHan(0);
    }

    public void PaiHang1()
    {
        BillboardManager.instance.ShowPaiHan(1);
    }

    public void PaiHang2()
    {
        BillboardManager.instance.ShowPaiHan(2);
    }

    public void OpenMail()
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/Mail/MailPanel");
    }

    public void OpenPaiHang()
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/Billboard/BillboardPanel", true, "18");
    }

    /// <summary>
    /// Writes the earned floor rewards into one label, keeping only the last five entries of
    /// layers_reward; with 7 entries, indexes 2 to 6 are shown. Each entry gives its floor index,
    /// then one indented line per item with name, colour suffix and count. Items whose config is
    /// missing are skipped.
    /// </summary>
    private void UpdateGetRewardListLabel(DungeonChonglouStateResp resp)
    {
        nJiangLiLab.text = string.Empty;
        if (resp != null)
        { 
            int n = resp.layers_reward.Length;
            // Both branches put a newline after every item except the last of the last entry, and
            // a blank line between entries.
            if (n <= 5)
            {
                for (int i = 0; i < resp.layers_reward.Length; i++)
                {
                    nJiangLiLab.text += resp.layers_reward[i].index + "层奖励：\n";
                    for (int j = 0; j < resp.layers_reward[i].reward.Length; j++)
                    {
                        Config.Goodscfg tempCfg = ItemManager.instance.GetGoodsCfg(resp.layers_reward[i].reward[j].type);
                        if (tempCfg != null)
                        {
                            string tempDefStr = ItemManager.instance.GetColorRandomProperty(tempCfg.color);
                            nJiangLiLab.text += "    " + tempCfg.goodsName + tempDefStr + "*" + resp.layers_reward[i].reward[j].num.ToString();
                            if (i < resp.layers_reward.Length - 1 || j < resp.layers_reward[i].reward.Length - 1)
                            {
                                nJiangLiLab.text += "\n";
                            }
                        }
                    }
                    if (i < resp.layers_reward.Length - 1)
                    {
                        nJiangLiLab.text += "\n";
                    }
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    nJiangLiLab.text += resp.layers_reward[n - 5 + i].index + "层奖励：\n";
                    for (int j = 0; j < resp.layers_reward[n - 5 + i].reward.Length; j++)
                    {
                        Config.Goodscfg tempCfg = ItemManager.instance.GetGoodsCfg(resp.layers_reward[n - 5 + i].reward[j].type);
                        if (tempCfg != null)
                        {
                            string tempDefStr = ItemManager.instance.GetColorRandomProperty(tempCfg.color);
                            nJiangLiLab.text += "    " + tempCfg.goodsName + tempDefStr + "*" + resp.layers_reward[n - 5 + i].reward[j].num.ToString();
                            if (i < 4 || j < (resp.layers_reward[n - 5 + i].reward.Length - 1))
                            {
                                nJiangLiLab.text += "\n";
                            }
                        }
                    }
                    if (i < 4)
                    {
                        nJiangLiLab.text += "\n";
                    }
                }
            }
        }
        nRewardScrollView.ResetPosition();
    }

    /// <summary>
    /// Central refresh: caches the shared state, rebuilds the boxes, reward rows and labels, starts
    /// the ShaoDang countdown if one is pending, updates the reset counter, and finally enables the
    /// action buttons when a template exists for the current floor.
    /// </summary>
    public void UpdateCurFloor()
    {
        DungeonChonglouStateResp tempDungeonResp = DungeonManager.instance.chongLouStateResp;
        mStateResp = tempDungeonResp;
        // Only the first refresh records the strip's start position, so later calls do not move
        // PlayPos's reference point.
        if (mIsStar)
        {
            mIsStar = false;
            mCurLv = tempDungeonResp.current;
            mBeginPos = nLvPlane.transform.localPosition;
        }

        CreateFloorBoxBT();
        CreateFloorLvBT();

        ClickItem();

        UpdateGetRewardListLabel(tempDungeonResp);

        // A positive final_finish_time with no countdown running starts one; a zero or negative
        // value restores the buttons and clears the flag.
        if (tempDungeonResp.final_finish_time > 0 && !isEnterShaoTang)
        {
            StartCoroutine(TimeShaoTang(tempDungeonResp.final_finish_time));
        }
        else if (tempDungeonResp.final_finish_time <= 0)
        {
            setBTList(true);
            isEnterShaoTang = false;
        }

        string tempNumStr = "[20ff00]";
        // Remaining resets are 2 - reset_times + vip_reset_times out of 2 + vip_reset_times.
        // Example reset_times 2 and vip_reset_times 1 shows 1/3; zero remaining turns red and
        // disables the reset button.
        if (2 - tempDungeonResp.reset_times + tempDungeonResp.vip_reset_times == 0)
        {
            tempNumStr = "[ff0000]";
        }

        resetNum.text = tempNumStr + (2 - tempDungeonResp.reset_times + tempDungeonResp.vip_reset_times).ToString() + "[-]/" + (2 + tempDungeonResp.vip_reset_times).ToString();
        nRestBt.isEnabled = ((2 - tempDungeonResp.reset_times + tempDungeonResp.vip_reset_times) > 0);

        UpdateRewardListView();

        DungeonTemplate tempDungeonCfg = DungeonManager.instance.GetDungeonFloorPassAward(DungeonManager.instance.DungeonFloorInfoList[0].dungeon_id, tempDungeonResp.current);
        // Without a template for the current floor, the stars and star text are hidden and the
        // method returns before the buttons are enabled and before the newbie guide starts.
        if (tempDungeonCfg == null)
        {
            xingNumDec.text = string.Empty;
            for (int i = 0; i < sprXing.Count; i++)
            {
                sprXing[i].gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            mCurDungeonTemplate = tempDungeonCfg;
            nTiaoZhanBt.isEnabled = true;
            nShaoDangBt.isEnabled = true;
        }
        NewbieGuideManager.instance.BeginNewbieGuide("FloorPanel_Reset", base.gameObject);
    }

    /// <summary>
    /// Swaps the challenge button and the ShaoDang countdown label: one is shown while the other is
    /// hidden.
    /// </summary>
    private void setBTList(bool isShow)
    {
        nTiaoZhanBt.gameObject.SetActive(isShow);
        ShaoTangTime.gameObject.SetActive(!isShow);
    }

    /// <summary>
    /// Uses the same remaining-reset formula as UpdateCurFloor, written as 2 - (reset_times -
    /// vip_reset_times). Also refuses when current is at most 1 and current_times is at most 0,
    /// then sends the reset request.
    /// </summary>
    public void resetFloor()
    {
        if (2 - (mStateResp.reset_times - mStateResp.vip_reset_times) <= 0)
        {
            TipsManager.ShowTip("重置次数为0");
            return;
        }

        if (mStateResp.current_times <= 0 && mStateResp.current <= 1)
        {
            TipsManager.ShowTip("当前已是重置状态");
            return;
        }
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_FLOOR_RESET");
    }

    /// <summary>
    /// Refuses when current is above max or max is 0; otherwise asks DungeonsCommand to start
    /// ShaoDang. The countdown itself starts on a later UpdateCurFloor call.
    /// </summary>
    public void shaoTang()
    {
        if (mStateResp.current > mStateResp.max || mStateResp.max == 0)
        {
            TipsManager.ShowTip("没有可扫荡的层数");
            return;
        }
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_FLOOR_SHAOTANGBEGIN");

    }

    /// <summary>
    /// Runs while server time is before timeDp, updating the countdown label every 0.2 s, then
    /// restores the challenge button and clears the running flag.
    /// </summary>
    IEnumerator TimeShaoTang(long timeDp)
    {
        isEnterShaoTang = true;
        setBTList(false);
        long tempNum = 30;
        while (TimeManager.instance.CurServerTimeSec() - timeDp < 0)
        {
            // The label shows 30 seconds minus the time since last_finish_time, clamped at 0.
            // Example: 12 s after the last finish it shows 18.
            long timeTemp = TimeManager.instance.CurServerTimeSec() - mStateResp.last_finish_time;
            tempNum = 30 - timeTemp;
            if (tempNum < 0)
            {
                tempNum = 0;
            }
            ShaoTangTime.text = "扫荡中，" + tempNum.ToString() + "秒后进入下一层";
            yield return new WaitForSeconds(0.2f);
        }

        setBTList(true);
        isEnterShaoTang = false;
        yield return 0;
    }
}
