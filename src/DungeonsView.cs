/*
 * Drives the dungeon chapter-and-level selection screen. `_Init` registers three event listeners,
 * which `_Dispose` removes. It also reads how many chapters are unlocked and starts a stamina
 * display loop. `_FunPanel` passes a code string to `PlayShowPanel`. That method decodes the
 * string into difficulty, chapter and level, builds the chapter buttons once from a template, and
 * selects a chapter through `OnClick_ChapterBtn` as if it were clicked. One lazily created
 * confirmation dialog serves sweeps, resets, stamina purchases and item use, and `BuySta` acts on
 * the tag stored in its `nDataEx`. Server requests go out as PureMVC notifications. Some
 * coroutines poll manager state afterwards and reopen the start panel once it changes.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Patterns;
using JsonFx.Json;

public class DungeonsView : Panel
{
    public GameObject mainPanel = null;

    /// <summary>
    /// Holds the start panel. `OnOpenStartPanel` fills it from `mMaxNum`, `mCurNum`, `mOpenType`,
    /// `dungeonsSelectedID` and `nCurData`.
    /// </summary>
    public ClonePrefab nStartPanel = null;
    List<UIButton> chapterBtnList = new List<UIButton>();

    /// <summary>
    /// Number of unlocked chapters, read in `_Init`. Button index i is enabled only when i is below
    /// this value, and `getSelectZhang` clamps chapter numbers to it.
    /// </summary>
    int chapterNum_max = 0; 
    /// <summary>
    /// Zero-based index of the selected chapter within `chapterBtnList`. Manager calls take it plus
    /// one.
    /// </summary>
    public int curChapterNum = 0; 
    public int currentLVDungeonID = 0;
    public string dungeonsSelectedSceneName = string.Empty;

    NewChaptePlane nChapterPlane = null;
    ExpPanel nExpPanelView = null;

    GameObject nTempChapterBt = null;

    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();
    public int dungeonsSelectedID = 0;

    /// <summary>
    /// Reused for every chapter award request. Its chapter is still set when the success event
    /// arrives, so `ProcessChapterAwardGetIsSuc` records that chapter as claimed.
    /// </summary>
    NetProtocol.DungeonMainLineAwardReq mReqAward = new NetProtocol.DungeonMainLineAwardReq();


    bool isShowRewardPlane = false;
    public ClonePrefab transPlane;
    public UISlider tiLiSlider;
    public UILabel tiLiLabel = null;
    private string[] ShuStr = { "一", "二", "三" };
    /// <summary>
    /// Award state of the current chapter, set by `ShowCurChapterPanelAwardInfos` and read by
    /// `ClickPassedAware`: 1 not enough stars, 2 claimable, 3 already claimed.
    /// </summary>
    private int nTishiId = 0;
    //当前章节星星数和章节奖励状态
    public UILabel nChapterXingLab = null;
    public UILabel nChapterAwardLab = null;
    //已领取奖励的章节
    List<int> mGotChapters = new List<int>();

    public ClonePrefab nShaoDangPlane = null;
    /// <summary>
    /// Values stored by `ReadyToChallegeLV` and passed unchanged to the start panel on every
    /// `OnOpenStartPanel`.
    /// </summary>
    int mCurNum = 0;
    int mMaxNum = 0;

    public GameObject nEffectObj = null;
    GameObject nExpPlane = null;

    /// <summary>
    /// `nIsSelectTop` and `nIsSelectMap` are both set by a real chapter click, and both must be
    /// true for `CreateDianOver` to move the effect marker. `getSelectJie` also sets them when it
    /// clamps a level.
    /// </summary>
    public bool nIsSelectTop = false;
    public bool nIsSelectMap = false;
    /// <summary>
    /// True only while `PlayShowPanel` selects a chapter in code. It stops `OnClick_ChapterBtn`
    /// from treating that selection as a user click.
    /// </summary>
    bool nIsFunBt = false;
    /// <summary>
    /// Difficulty index 0–3, taken from a leading letter 'a'–'d' in the code string, or -1 when
    /// there is none. `PlayShowPanel` resets it on every call.
    /// </summary>
    int mOpenType = -1;
    public UIButton nTiLiShowBt = null;
    bool mIsInit = false;

    /// <summary>
    /// Anchor buttons for the effect marker. `setTypeEffectPos` clamps its index into this list.
    /// </summary>
    public List<ExperBT> nExperBT = new List<ExperBT>();
    public List<GameObject> nExperExBT = new List<GameObject>();

    public GameObject nTiLiShowPlane = null;
    public UISprite nTiLiBackSpr = null;
    public UILabel nTiLiShowDec = null;

    public ClonePrefab nBossHomePlane = null;
    public UIScrollView nChpateScrollView = null;
    public GameObject nCurChpatBt = null;

    public ClonePrefab nClonePrefab = null;
    TiShiView nTiShiPlane = null;
    bool IsOpenExReset = false;

    List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();
    public ClonePrefab nTempChpeateBtClonePrefab = null;
    public ClonePrefab nNewChaptePlanePrefab = null;
    public GameObject nJianObject = null;
    public bool isPlayLast = false;
    public ClonePrefab nBuyStaPrefab = null;

    public static int defChapter = 0;
    public static int defLv = 0;

    /// <summary>
    /// Static, so these outlive the panel instance. `PlayShowPanel` fills them only for the
    /// recommended code and only while both are zero. Later recommended opens reuse the stored
    /// zero-based chapter and level.
    /// </summary>
    public static int selectChapter = 0;
    public static int selectLv = 0;

    /// <summary>
    /// Removes exactly the three listeners `_Init` adds. Event names and handlers must stay the
    /// same in both places, or a stale handler keeps firing after the panel is gone.
    /// </summary>
    protected override void _Dispose() {
         mOpenType = -1;
         nCurChpatBt = null;
        EventManager.instance.RemoveEventListener(EventManager.instance, "Dung_Pro_Update", FlushCurDungeonProgress);
        EventManager.instance.RemoveEventListener(EventManager.instance, "Dung_chaAwareGet_isSuc", ProcessChapterAwardGetIsSuc);
        EventManager.instance.RemoveEventListener(EventManager.instance, "Dung_enteredLVPass", ShowQuitBtnWhenCompleted);
    }

    /// <summary>
    /// Hold-to-show: pressing fills the stamina text before making the plane visible, so no stale
    /// text flashes. Releasing hides it again.
    /// </summary>
    void OnPressTiLiShow(GameObject go, bool state)
    {
        if (state)
        {
            ShowTiLiDec();
            nTiLiShowPlane.SetActive(true);
        }
        else 
        {
            nTiLiShowPlane.SetActive(false);
        }
           
    }

    /// <summary>
    /// Runs on each open. Listeners and `chapterNum_max` are refreshed every time, while the press
    /// handler is bound only once under `mIsInit`. `ShowGotChapterAwardState` uses `curChapterNum`
    /// as left from the previous open, until `PlayShowPanel` selects a chapter.
    /// </summary>
    protected override void _Init()
    {
        nBuyStaPrefab.SetActive(false);
        nShaoDangPlane.SetActive(false);
        nTiLiShowPlane.SetActive(false);
        nBossHomePlane.SetActive(false);
        if (nExpPlane != null)
        {
            nExpPlane.SetActive(false);
        }
        EventManager.instance.AddEventListener(EventManager.instance, "Dung_Pro_Update", FlushCurDungeonProgress, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "Dung_chaAwareGet_isSuc", ProcessChapterAwardGetIsSuc, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "Dung_enteredLVPass", ShowQuitBtnWhenCompleted, false, false);

        mainPanel.gameObject.SetActive(true);
        chapterNum_max = ManagerTemplate<DungeonManager>.instance.GetMaxChapter();

        // Guards against stacking the onPress assignment on repeated opens.
        if (!mIsInit)
        {
            mIsInit = true;
            Pool.GetComponent<UIEventListener>(nTiLiShowBt).onPress = OnPressTiLiShow;
            AddOnClickListen_ChapterBtns();
        }
      
        currentLVDungeonID = ManagerTemplate<DungeonManager>.instance.GetCurrentActiveDungeonID();
        dungeonsSelectedID = currentLVDungeonID;
        ShowTiShi(false);
        nStartPanel.SetActive(false);
        ShowGotChapterAwardState();
        isShowRewardPlane = false;
        transPlane.SetActive(false);
        // The stamina coroutine loops forever. `_showSta` is the only shown place that stops and
        // restarts it.
        StartCoroutine(setTiLi());

        // Clears the difficulty, chapter and level decoded by the previous `PlayShowPanel` before
        // the next code string is parsed.
        nCurData.clear();

        nJianObject.gameObject.SetActive(ManagerTemplate<NewbieGuideManager>.instance.getCurDungeonIsPass());
    }

    IEnumerator playFun()
    {
        yield return 0;

        _FunPanel("100,100");

        yield return 0;
    }
    public void CloseTranPlane()
    {
        transPlane.SetActive(false);
    }


    /// <summary>
    /// Decodes `funType` in the form [letter]chapter#level and opens that chapter. Trace for
    /// "b3#12": 'b' sets `mOpenType` 1 and skips one character, '#' is at index 2, so chapter = 3
    /// and level = 12. Level 12 lies in 11..10+`nExperBT.Count`, so it is treated as effect slot
    /// 12-11 = 1 rather than a map level. Chapter 100 marks the recommended route.
    /// </summary>
    void PlayShowPanel(string funType)
    {
        isPlayLast = false;
        nLastDungeonData = funType;
        // Chapter buttons are cloned once per panel instance. Later opens only refresh their
        // enabled state and star counts through `InitChapterBtnState`.
        if (nTempChapterBt == null)
        {
            nTempChapterBt = nTempChpeateBtClonePrefab.instance.gameObject;
            nTempChapterBt.SetActive(false);
            for (int i = 0; i < ManagerTemplate<DungeonManager>.instance.AllMaxChapter(); i++)
            {
                Vector3 tempPos = nTempChapterBt.transform.localPosition;
                // Each clone sits 90 units below the previous one, starting from the hidden
                // template's position.
                tempPos.y = tempPos.y - i * 90;
                GameObject chapterBtObj = (GameObject)GameObject.Instantiate(nTempChapterBt);
                chapterBtObj.transform.parent = nTempChapterBt.transform.parent;
                chapterBtObj.transform.localScale = new Vector3(1, 1, 1);
                chapterBtObj.transform.localPosition = tempPos;
                chapterBtObj.SetActive(true);
                Pool.GetComponent<UIEventListener>(chapterBtObj).onClick = OnClick_ChapterBtn;
                chapterBtnList.Add(chapterBtObj.GetComponent<UIButton>());
                int isChapterFir = ManagerTemplate<DungeonManager>.instance.GetCurChapterFirstDungeonID(i + 1);
                int curLow = ManagerTemplate<DungeonManager>.instance.getDungeonLouNum(isChapterFir);
                bool isSuo = true;
                // Chapters at or beyond the unlocked count are disabled and drawn as locked.
                if (i < chapterNum_max)
                {
                    isSuo = false;
                    chapterBtnList[i].isEnabled = true;
                }
                else
                {
                    chapterBtnList[i].isEnabled = false;
                }
                ////////////是否锁了章节,显示通关星星数
                int tempXingNum = ManagerTemplate<DungeonManager>.instance.GetDungeonAllPassXing(i + 1);
                int nMaxJie = ManagerTemplate<DungeonManager>.instance.getMaxChapterJie(i + 1);
                chapterBtnList[i].gameObject.GetComponent<ChaptersBT>().setXingNum(tempXingNum, curLow * nMaxJie, isSuo, i);
            }
        }
        else
        {
            InitChapterBtnState();
        }

        // Passes itself and the effect object to the chapter plane so the plane can call back into
        // this view.
        nChapterPlane = nNewChaptePlanePrefab.instance as NewChaptePlane;

        nChapterPlane.scir_DungeonsView = this;
        nChapterPlane.objEffect = nEffectObj;
        nIsSelectTop = false;
        nIsSelectMap = false;
        mOpenType = -1;
        // An "exp" placeholder becomes the chapter value from the player's current practice
        // template, or "100" (the recommended route) when no practice id is set.
        if (funType.IndexOf("exp") != -1)
        {
            NetProtocol.GetMyPracticeInfoResp nInGetData = ManagerTemplate<DungeonManager>.instance.nMyPracticeInfoResp;
            string tempStr = "100";
            if (nInGetData.id != 0)
            {
                Config.ExpTemplate tempEx = ManagerTemplate<DungeonManager>.instance.GetExpTemplateEx(nInGetData.id);
                tempStr = tempEx.para.ToString();
            }
            funType = funType.Replace("exp", tempStr);
        }

        int nJingEx = 0;

        // Checks for 'a' to 'd' (char codes 97–100) anywhere in the string. The first match is
        // assumed to be the leading character, and that is why `nJingEx` offsets the chapter
        // substring by one.
        for (int i = 0; i < 4; i++)
        {
            char tempChar = (char)(97 + i);
            if (funType.IndexOf(tempChar) != -1)
            {
                mOpenType = i;
                nJingEx = 1;
                nCurData.nHard = i;
                break;
            }
        }

        int nZhag = funType.IndexOf("#");
        int nChapter = int.Parse(funType.Substring(nJingEx, nZhag - nJingEx));
        int nJie = int.Parse(funType.Substring(nZhag+1));
        bool nIsRecommend = nChapter == 100;
        nCurData.nChapter = nChapter;
        nCurData.nJie = nJie;
        
        // Clamps the chapter into 1..`chapterNum_max`, e.g. 7 with 5 unlocked becomes 5.
        int tempZhangNum = getSelectZhang(nChapter);

        int nJingYan = -1;

        // Levels above 10 address effect slots; `nJingYan` is their zero-based slot index. For the
        // recommended route, the manager picks the chapter that fits that slot.
        if (nJie > 10 && nJie <= 10 + nExperBT.Count)
        {
            nJingYan = nJie - 10 - 1;
            if (nIsRecommend)
            {
                tempZhangNum = ManagerTemplate<DungeonManager>.instance.GetMaxChapterFunEx(nJingYan + 1,1);
            }
        }

        if (nIsRecommend) 
        {
            // Stores zero-based values: `selectChapter` indexes `chapterBtnList` directly, and
            // `selectLv` is the clamped level index.
            if (selectChapter == 0 && selectLv == 0)
            {
                nJie = getSelectJie(tempZhangNum, nJie - 1);
                selectChapter = tempZhangNum - 1;
                selectLv = nJie;
            }
           
            nChapterPlane.setCurDungeonBT(selectLv);
            // `nIsFunBt` is held true only around the simulated click, so the click skips the
            // user-selection reset that would clear the chosen level.
            nIsFunBt = true;
            nIsSelectTop = false;
            OnClick_ChapterBtn(chapterBtnList[selectChapter].gameObject);
            nIsFunBt = false;
        }
        else
        {
            nJie = getSelectJie(tempZhangNum, nJie - 1);
            nChapterPlane.setCurDungeonBT(nJie);
            nIsFunBt = true;
            OnClick_ChapterBtn(chapterBtnList[tempZhangNum - 1].gameObject);
            nIsFunBt = false;
            // Moves the marker only after the click, because the click itself may reposition or
            // mask the chapter view.
            if (nJingYan != -1)
            {
                nIsSelectTop = false;
                setTypeEffectPos(nJingYan);
            }
            
        }
    }


    public override void _FunPanel(string funType)
    {
        PlayShowPanel(funType);
    }

    /// <summary>
    /// Resets the scroll view, then waits one frame before scrolling. For n above 6 it moves 185
    /// units per chapter beyond the fourth, e.g. n = 8 scrolls 740.
    /// </summary>
    IEnumerator PlayChapter(int n)
    {
        nChpateScrollView.ResetPosition();
        yield return 0;
        if (n > 6)
        {
            nChpateScrollView.MoveRelative(new Vector3(0, 185 * (n - 4), 0));
        }
    }

    /// <summary>
    /// Moves the effect marker to slot 2 before the boss panel is initialised with the current
    /// chapter index.
    /// </summary>
    public void showBossHome(string timeDec, int chapter,bool isCanGo)
    {
        nBossHomePlane.SetActive(true);
        setTypeEffectPos(2);
        (nBossHomePlane.instance as DungeonBossPanel).Init(timeDec,chapter, isCanGo,curChapterNum);
    }

    public void CloseBossHome()
    {
        nBossHomePlane.SetActive(false);
    }

    /// <summary>
    /// The effect marker moves to slot 0 even when the entry is locked; a locked entry then returns
    /// without showing the transfer plane.
    /// </summary>
    public void showTranPlane(string name,bool isSuo, int line)
    {
        setTypeEffectPos(0);
        if (isSuo)
        {
            return;
        }
        transPlane.SetActive(true);

        (transPlane.instance as DungeonTransPanel).showTranPlane(name,isSuo,line,curChapterNum);
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS with two-digit padding, e.g. 3725 gives "01:02:05". Hours are
    /// not wrapped at 24, so 90000 gives "25:00:00", and a negative value gives all zeros.
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0)
        {
            return "00:00:00";
        }
        long tempSec = timeTemp % 60;
        long tempMin = (timeTemp / 60) % 60;
        long tempHour = timeTemp / 3600;

        string tempSecStr = string.Empty;
        string tempMinStr = string.Empty;
        string tempHourStr = string.Empty;
       
        if (tempSec < 10)
        {
            tempSecStr = "0";
        }
        tempSecStr += tempSec.ToString();

        if (tempMin < 10)
        {
            tempMinStr = "0";
        }
        tempMinStr += tempMin.ToString();

        if (tempHour < 10)
        {
            tempHourStr = "0";
        }
        tempHourStr += tempHour.ToString();
        string nCur = tempHourStr + ":" + tempMinStr + ":" + tempSecStr;
        return nCur;
    }

    /// <summary>
    /// Redraws the stamina bar and label against a fixed cap of 100. It refreshes every second, or
    /// every 0.1 s while the detail plane is shown. The VIP purchase limit (privilege 14, VIP 98
    /// treated as 1, null as "0") is read once at start.
    /// </summary>
    IEnumerator setTiLi()
    {
        float waitTime = 1.0f;
        int tempVip = PlayerManager.me.vip;
        if (PlayerManager.me.vip == 98)
        {
            tempVip = 1;
        }
        string keyStrData = ManagerTemplate<VipManager>.instance.GetVipPrivilege(tempVip, 14);
        if (keyStrData == null)
            keyStrData = "0";
        while (true)
        {
            tiLiLabel.text = PlayerManager.me.sta.ToString() + "/100";
            tiLiSlider.value = PlayerManager.me.sta / 100f;
            waitTime = 1.0f;
            if (nTiLiShowPlane.activeSelf)
            {
                waitTime = 0.1f;
                ShowTiLiDec(keyStrData);
            }
            yield return new WaitForSeconds(waitTime);
        }
    }

    /// <summary>
    /// When no limit is passed in, it is looked up the same way `setTiLi` does. Colour tags such as
    /// [f39700]…[-] are NGUI label markup.
    /// </summary>
    void ShowTiLiDec(string keyStrData = null)
    {
        if (keyStrData == null)
        {
            int tempVip = PlayerManager.me.vip;
            if (PlayerManager.me.vip == 98)
            {
                tempVip = 1;
            }
            keyStrData = ManagerTemplate<VipManager>.instance.GetVipPrivilege(tempVip, 14);
            if (keyStrData == null)
                keyStrData = "0";
        }

        NetProtocol.BuyStaResp nBuyStaResp = ManagerTemplate<DungeonManager>.instance.nBuyStaResp;

        string nCur = "[f39700]当前时间 : [-][00ff00]" + DateTime.Now.ToString("HH:mm:ss");
        string nBuyShu = "\n[-][f39700]已买体力次数 : [-][00ff00]" + nBuyStaResp.times.ToString() + "/" + keyStrData;
        string nNewSta = string.Empty;
        // A `full_regain_times` of zero means stamina is full: one short line on a 79-high
        // background. Otherwise the background grows to 132 for three lines of countdowns.
        if (nBuyStaResp.full_regain_times == 0)
        {
            nNewSta = "\n[-][f39700]体力已回满";
            nTiLiBackSpr.height = 79;
        }
        else
        {
            nTiLiBackSpr.height = 132;
            // Both countdowns are server timestamps minus the current server second. A deadline
            // already passed comes out as 00:00:00 through `_getTimeStr`.
            long tempT = nBuyStaResp.next_regain_times - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            long tempHuiFuAll = nBuyStaResp.full_regain_times - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            nNewSta = "\n[f39700]下点体力恢复 : [-][00ff00]" + _getTimeStr(tempT);
            nNewSta += "\n[-][f39700]恢复全部体力 : [-][00ff00]" + _getTimeStr(tempHuiFuAll);
            nNewSta += "\n[-][f39700]恢复时间间隔 : [ff0000]12分钟";
        }
        nTiLiShowDec.text = nCur + nBuyShu + nNewSta;
    }
    List<CommonItemSlot> mBossCommonItemSlotList = new List<CommonItemSlot>();
    public void CloseJiangLiPanel()
    {
    }

    private void FlushCurDungeonProgress(params object[] args)
    {
    }

    /// <summary>
    /// `args[0]` must be a boxed byte, or the unboxing cast throws. 0 means success: the chapter
    /// from `mReqAward` is marked claimed and the award label is redrawn.
    /// </summary>
    private void ProcessChapterAwardGetIsSuc(params object[] args)
    {
        if ((byte)args[0] == 0)
        {
            mGotChapters.Add(mReqAward.chapter);
            ShowGotChapterAwardState();
        }
        else if ((byte)args[0] == 1)
        {
        }
    }

    private void ShowQuitBtnWhenCompleted(params object[] args)
    {
    }

    /// <summary>
    /// Same per-button state logic as the build loop in `PlayShowPanel`, applied to the existing
    /// buttons with the `chapterNum_max` just reread in `_Init`.
    /// </summary>
    void InitChapterBtnState()
    {

        for (int i = 0; i < chapterBtnList.Count; i++)
        {
            int isChapterFir = ManagerTemplate<DungeonManager>.instance.GetCurChapterFirstDungeonID(i + 1);
            int curLow = ManagerTemplate<DungeonManager>.instance.getDungeonLouNum(isChapterFir);
            bool isSuo = true;
            if (i < chapterNum_max)
            {
                isSuo = false;
                chapterBtnList[i].isEnabled = true;
            }
            else
            {
                chapterBtnList[i].isEnabled = false;
            }
            int tempXingNum = ManagerTemplate<DungeonManager>.instance.GetDungeonAllPassXing(i + 1);
            int nMaxJie = ManagerTemplate<DungeonManager>.instance.getMaxChapterJie(i + 1);
            chapterBtnList[i].gameObject.GetComponent<ChaptersBT>().setXingNum(tempXingNum, curLow * nMaxJie, isSuo, i);
        }
    }

    private void AddOnClickListen_ChapterBtns()
    {
    }

    /// <summary>
    /// Serves both real clicks and the simulated ones from `PlayShowPanel`. Only a real click sets
    /// both selection flags and clears the level choice with -1.
    /// </summary>
    private void OnClick_ChapterBtn(GameObject go)
    {
        nCurChpatBt = go;
        IsOpenExReset = false;
        nStartPanel.SetActive(false);
        if (!nIsFunBt)
        {
            nIsSelectTop = true;
            nIsSelectMap = true;
            nChapterPlane.setCurDungeonBT(-1);
        }
        
        // Unchecks and masks every button first, so exactly one button ends up unmasked and
        // toggled on.
        for (int i = 0; i < chapterBtnList.Count; i++)
        {
            chapterBtnList[i].gameObject.GetComponent<UIToggle>().value = false;
            chapterBtnList[i].gameObject.GetComponent<ChaptersBT>().setMask(true);
        }
        go.GetComponent<ChaptersBT>().setMask(false);
        go.GetComponent<UIToggle>().value = true;

        int nLastChapter = curChapterNum;
        // Index of the clicked button in the list, or -1 if the object is not one of them. The
        // start panel is closed only when the chapter actually changes.
        curChapterNum = chapterBtnList.FindIndex((btn) => btn.gameObject == go);
        if (nLastChapter != curChapterNum)
        {
            OnCloseStartPanel();
        }

        ShowChapterSandMap(curChapterNum);
        ShowGotChapterAwardState();
    }

    private void ShowGotChapterAwardState()
    {
        ShowCurChapterPanelAwardInfos(ManagerTemplate<DungeonManager>.instance.GetDungeonAllPassXing(curChapterNum + 1));
    }

    private void ShowChapterSandMap(int chaNum)
    {
        nChapterPlane.setInfo(chaNum + 1);
    }

    /// <summary>
    /// The default count is at most 10, e.g. `maxNum` 25 gives 10 and 4 gives 4. The dialog tag is
    /// the two-character prefix followed by `floor`, and `BuySta` later parses the number after the
    /// prefix into `ShowShaoDangPlane`.
    /// </summary>
    public void ClickShaoDang(int floor, int maxNum, string ciShu, string tiLi)
    {
        ShowTiShi(true);
        int tempMin = maxNum < 10 ? maxNum : 10;
        nTiShiPlane.setDec("扫荡次数选择\n\n", 0, 0);
        nTiShiPlane.setBtName("取  消", "确  定", 1, maxNum, tempMin,ciShu,tiLi);
        nTiShiPlane.nDataEx = "扫荡"+floor.ToString();
    }

    void _readyChallengeLv(int isMax, int maxNum)
    {
        mCurNum = isMax;
        mMaxNum = maxNum;
    }

    /// <summary>
    /// Stores the two values before opening, because `OnOpenStartPanel` reads them when
    /// initialising the start panel.
    /// </summary>
    public void ReadyToChallegeLV(int isCur, int maxNum)
    {
        _readyChallengeLv(isCur, maxNum);
        OnOpenStartPanel();
        
    }

    private void ShowCurChapterPanelAwardInfos(int xingNum)
    {
        // The reward takes all the chapter's stars: three for each of its levels, as its chapter
        // button counts them.
        int curLow = ManagerTemplate<DungeonManager>.instance.getDungeonLouNum(ManagerTemplate<DungeonManager>.instance.GetCurChapterFirstDungeonID(curChapterNum + 1));
        int maxXing = curLow * ManagerTemplate<DungeonManager>.instance.getMaxChapterJie(curChapterNum + 1);
        nChapterXingLab.text = xingNum.ToString() + "/" + maxXing.ToString();
        // A claimed chapter shows state 3 regardless of stars. Otherwise 20 of 30 stars gives
        // state 1 and 30 of 30 gives state 2.
        if (mGotChapters.Contains(curChapterNum + 1))
        {
            nTishiId = 3;
            nChapterAwardLab.text = "已领取";
        }
        else if (xingNum < maxXing)
        {
            nTishiId = 1;
            nChapterAwardLab.text = "未达成";
        }
        else
        {
            nTishiId = 2;
            nChapterAwardLab.text = "可领取";
        }
    }

    private int getSelectZhang(int zhang)
    {
        int tempZhang = zhang;
        if (tempZhang < 1)
        {
            tempZhang = 1;
        }
        if (tempZhang > chapterNum_max)
        {
            tempZhang = chapterNum_max;
        }
        return tempZhang;
    }

    /// <summary>
    /// Clamps a zero-based level index into 0..level count − 1. When the index is too high, the
    /// flags record whether it was a plain level (≤ 10) or an effect slot (&gt; 10). For example,
    /// 11 in an 8-level chapter returns 7 and sets `nIsSelectMap`.
    /// </summary>
    private int getSelectJie(int zhang,int jie)
    {
        int tempJie = jie;
        if (tempJie < 0)
            tempJie = 0;
        int maxJie = ManagerTemplate<DungeonManager>.instance.getCurChapterJie(zhang) - 1;
        if (tempJie > maxJie)
        {
            if (tempJie <= 10)
            {
                nIsSelectMap = false;
            }
            else
            {
                nIsSelectMap = true;
            }
            nIsSelectTop = true;
            tempJie = maxJie; //返回最大的
        }
        return tempJie;
    }
    private CurDungeonDataEx nCurData = new CurDungeonDataEx();
    public string nLastDungeonData = string.Empty;
    /// <summary>
    /// Checks run in order: stamina, open conditions, then remaining entries. Only when all pass is
    /// the panel closed and the enter request sent. The selected id is written to the manager
    /// before the checks, even if entry is refused.
    /// </summary>
    public void OnEnterDungeons(int floor = 0)
    {
        //1.判断体力
        
        ManagerTemplate<DungeonManager>.instance.nCurIdDungeon = dungeonsSelectedID;
        Config.DungeonTemplate tempDungeonData = ManagerTemplate<DungeonManager>.instance.GetDungeonData(dungeonsSelectedID);
        NetProtocol.DungeonDetailInfo nDInfo = ManagerTemplate<DungeonManager>.instance.getDungeonInfo(dungeonsSelectedID);

        // Too little stamina opens the buy-stamina flow instead of entering.
        if (tempDungeonData.staCost > PlayerManager.me.sta)
        {
            _showSta();
            return;
        }

        //2.判断进入，并看是否已进入最大次数
        string failDec = string.Empty;
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(tempDungeonData.conds, out failDec, 0, 0))
        {
            TipsManager.ShowTip(failDec);
            return;
        }

        if (ManagerTemplate<DungeonManager>.instance.getDungeonCiShu(dungeonsSelectedID) >= tempDungeonData.enterCount)
        {
            TipsManager.ShowTip("可进副本次数为0");
            return;
        }

        OnClosePanel();
        NetProtocol.DungeonEnterReq reqData = new NetProtocol.DungeonEnterReq();
        reqData.dungeon_id = dungeonsSelectedID;
        reqData.dungeon_layer = (short)floor;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, reqData, "DUNGEONS_FLOOR_ENTER");

        // The last-dungeon code is kept only when `isPlayLast` is set. `PlayShowPanel` clears that
        // flag on every call.
        if (isPlayLast)
        {
            ManagerTemplate<DungeonManager>.instance.mLastDungeonData = nLastDungeonData;
        }
        else
        {
            ManagerTemplate<DungeonManager>.instance.mLastDungeonData = string.Empty;
        }
    }

    public void OnQuitDungeons()
    {
        Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_QUIT");
    }

    public void OnClosePanel()
    {
        Facade.Instance.SendNotification("DUNGEONES_SHOW_PANEL");
    }
    
    protected override void _Opened()
    {
        iTweenExtensions.Init(mainPanel);
    }

    public void openReward(int xingNum,int id)
    {
    }
    /// <summary>
    /// Creates the dialog only on the first request to show it, wiring its two buttons once. A hide
    /// request before then does nothing.
    /// </summary>
    void ShowTiShi(bool isShow)
    {
        if (!isShow && nTiShiPlane == null)
            return;

        if (nTiShiPlane == null)
        {
            nTiShiPlane = nClonePrefab.instance as TiShiView;
            nTiShiPlane.setEvent(CloseStaPlane, BuySta);
        }

        nClonePrefab.SetActive(isShow);
    }

    public void CloseStaPlane(GameObject go)
    {
        ShowTiShi(false);
    }

    /// <summary>
    /// Privilege 21 is a list such as "{3,10,20,30}": the first number is the daily reset
    /// allowance, and the rest are prices indexed by resets used. With 1 reset used, the price is
    /// 20. Past the list end it falls back to the first price. With no resets left, the price stays
    /// 0, so the gold check passes and the dialog shows the no-resets message.
    /// </summary>
    public void ShowResetPlane()
    {
        int tempNum = 0;
        int tempVip = PlayerManager.me.vip;
        if (PlayerManager.me.vip == 98)
        {
            tempVip = 1;
        }
        string str = ManagerTemplate<VipManager>.instance.GetVipPrivilege(tempVip, 21);
        int DefNum = 0;
        if (str != null)
        {
            List<int> nInResData = GetInt(str, ',');
            if (nInResData.Count == 0)
            {
                nInResData.Add(0);
                nInResData.Add(0);
            }
            
            DefNum = nInResData[0];
            int nCi = ManagerTemplate<DungeonManager>.instance.getResetCishu();
            if (nCi < nInResData[0])
            {
                if (nInResData.Count > nCi + 1)
                {
                    tempNum = nInResData[nCi + 1];
                }
                else
                {
                    tempNum = nInResData[1];
                }
            }
        }

        if (PlayerManager.me.gold < tempNum)
        {
            CloseParam nCloseParam = new CloseParam();
            nCloseParam.name = "UI/Prefab/Dungeons/DungeonsPanel";
            JumpChargePanel.Show(nCloseParam);
            TipsManager.ShowTip(232);
            return;
        }
        ShowTiShi(true);
        nTiShiPlane.setBtName("取  消", "确  定", 0, 0, 1,string.Empty,string.Empty);
        // Tags the dialog for the reset branch of `BuySta`. When no resets remain, the tag is
        // overwritten with the privilege tag below.
        nTiShiPlane.nDataEx = "确定1";
        string tempc = string.Empty;
        if (DefNum <= ManagerTemplate<DungeonManager>.instance.getResetCishu())
        {
            if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
            {
                tempc = "[fff600]您的VIP等级已满[-]\n重置次数已用完[-]";
            }
            else
            {
                tempc = "当前重置次数为0，提升VIP等级可增加重置次数";
            }
            nTiShiPlane.setBtName("取  消", "查看特权", 0, 0, 1,string.Empty,string.Empty);
            nTiShiPlane.nDataEx = "查看特权";
            
        }
        else
        {
            tempc = "重置副本进入次数需要花费" + tempNum.ToString() + "元宝.\n是否继续(今日已重置" + ManagerTemplate<DungeonManager>.instance.getResetCishu() + "次)";
        }

        nTiShiPlane.setDec(tempc, 0, 0);
    }

    public void ShowStaPlane()
    {
        _showSta();
    }

    /// <summary>
    /// `StopAllCoroutines` also ends any running `PlayTimeReset` or `PlayBuySta`, so `setTiLi` is
    /// restarted at once to keep the stamina display alive.
    /// </summary>
    void _showSta()
    {
        nBuyStaPrefab.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(setTiLi());
        StartCoroutine(PlayBuySta());
    }

    /// <summary>
    /// Polls every 0.3 s while the start panel stays active. If stamina rises by more than 4 over
    /// its value at start (e.g. from 10 to 70 after a purchase), the start panel is reopened to
    /// refresh it. Hiding the panel ends the loop.
    /// </summary>
    IEnumerator PlayBuySta()
    {
        int normalSta = PlayerManager.me.sta;
        while (true)
        {
            yield return new WaitForSeconds(0.3f);
            if (nStartPanel.gameObject.activeInHierarchy)
            {
                if (PlayerManager.me.sta > normalSta + 4)
                {
                    OnOpenStartPanel();
                    break;

                }
            }
            else
            {
                break;
            }
            
        }
    }

    /// <summary>
    /// Acts on the tag the dialog was opened with. The sweep branch returns after hiding the
    /// dialog; every other branch falls through to the hide at the end.
    /// </summary>
    public void BuySta(GameObject go)
    {
        if (nTiShiPlane.nDataEx == "购买")
        {
            ShowStaPlane();
            return;
        }
        else if (nTiShiPlane.nDataEx == "使用")
        {
            List<InvGameItem> staGI = ManagerTemplate<ItemManager>.instance.SpecifyItem(201024);
            List<InvGameItem> staGI1 = ManagerTemplate<ItemManager>.instance.SpecifyItem(201027);
            InvGameItem gi = null;
            // Item 201027 is used in preference to 201024 when the player holds both.
            if (staGI1.Count > 0)
                gi = staGI1[0];
            else if (staGI.Count > 0)
                gi = staGI[0];

            if (gi != null)
            {
                ItemManager.UseItem(gi.miteminfo.id, 1);
            }
        }
        else if (nTiShiPlane.nDataEx == "确定1")
        {
            Facade.Instance.SendNotification(DungeonsCommand.NAME, dungeonsSelectedID, "DUNGEONS_RESET_MAIN");
            StartCoroutine(PlayTimeReset());

        }
        else if (nTiShiPlane.nDataEx == "查看特权")
        {
            Facade.Instance.SendNotification("vip_show_panels");
        }
        else if (nTiShiPlane.nDataEx.IndexOf("扫荡") != -1)
        {
            ShowShaoDangPlane(int.Parse(nTiShiPlane.nDataEx.Substring(2)));
            ShowTiShi(false);
            return;
        }
        /////允许买的话
        else
        {
            Config.StaBuy nInData = null;
            // The price row is indexed by purchases made so far and clamped to the last row, e.g.
            // 3 rows with 5 purchases uses row 2.
            if (ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times >= ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data.Count)
            {
                nInData = ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data[ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data.Count - 1];
            }
            else
            {
                nInData = ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data[(int)ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times];
            }
            if (PlayerManager.me.gold < nInData.price.val)
            {
                TipsManager.ShowTip(232);
                CloseParam nCloseParam = new CloseParam();
                nCloseParam.name = "UI/Prefab/Dungeons/DungeonsPanel";
                Facade.Instance.SendNotification("recharge_show_panel", nCloseParam);
                ShowTiShi(false);
                return;

            }

            Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BUY_STA");
        }
        
        ShowTiShi(false);
    }

    /// <summary>
    /// Polls up to 10 times at 0.5 s intervals (about 5 s) after a reset request. If the reset
    /// count changes or `IsOpenExReset` is cleared elsewhere, the start panel is reopened.
    /// </summary>
    IEnumerator PlayTimeReset()
    {
        IsOpenExReset = true;
        int tempCi = ManagerTemplate<DungeonManager>.instance.getResetCishu();
        for (int i = 0; i < 10; i++)
        {
            if (tempCi != ManagerTemplate<DungeonManager>.instance.getResetCishu() || !IsOpenExReset)
            {
                OnOpenStartPanel();
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
        IsOpenExReset = false;
    }

    /// <summary>
    /// Remaining entries are `enterCount` minus entries used, e.g. 3 − 1 = 2. A request for 3
    /// sweeps is then refused and the start panel reopened.
    /// </summary>
    public void ShowShaoDangPlane(int timece)
    {
        Config.DungeonTemplate tempDungeonData = ManagerTemplate<DungeonManager>.instance.GetDungeonData(dungeonsSelectedID);
        int xiangJicishu = tempDungeonData.enterCount - ManagerTemplate<DungeonManager>.instance.getDungeonCiShu(dungeonsSelectedID);
        if (xiangJicishu < timece)
        {
            TipsManager.ShowTip("副本次数已用完，无法扫荡");
            OnOpenStartPanel();
            return;
        }

        NetProtocol.DungeonMainLineOneKeyReq nReqData = new NetProtocol.DungeonMainLineOneKeyReq();
        nReqData.layer = 0;
        nReqData.dungeon = dungeonsSelectedID;
        nReqData.times = (short)timece;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, nReqData, "DUNGEONS_SHAODANG");
        nShaoDangPlane.SetActive(true);
        (nShaoDangPlane.instance as DungeonShaoDangPlane).nDungeonView = this;
    }

    /// <summary>
    /// Hides the effect marker while the start panel is up; `OnCloseStartPanel` shows it again.
    /// </summary>
    public void OnOpenStartPanel()
    {
        nEffectObj.SetActive(false);
        nStartPanel.SetActive(true);
        DungeonStartPanel nTempPanel = (nStartPanel.instance as DungeonStartPanel);
        
        nTempPanel.Init(this, mMaxNum, mCurNum, mOpenType, this.dungeonsSelectedSceneName, dungeonsSelectedID, nCurData);
    }

    /// <summary>
    /// Clamps the slot into the list, e.g. 5 with 3 buttons uses slot 2, and -1 uses slot 0.
    /// </summary>
    public void setTypeEffectPos(int pos)
    {
        int tempSelect = pos;
        if (tempSelect >= nExperBT.Count)
        {
            tempSelect = nExperBT.Count - 1;
        }
        if (tempSelect < 0)
        {
            tempSelect = 0;
        }
        nEffectObj.transform.position = nExperBT[tempSelect].gameObject.transform.position;
    }

    /// <summary>
    /// Resets the marker to slot 0 only after a real chapter click, which sets both flags.
    /// </summary>
    public void CreateDianOver(bool isOpen)
    {
        if (isOpen && nIsSelectTop && nIsSelectMap)
        {
            setTypeEffectPos(0);
        }
    }
    /// <summary>
    /// Loads the experience panel under this object on first use, then reuses it for the current
    /// chapter.
    /// </summary>
    public void OpenExpPlane()
    {
        if (nExpPlane == null)
        {
            nExpPlane = Pool.Get("UI/Prefab/Dungeons/ExpPanel", base.gameObject.transform);
            nExpPanelView = nExpPlane.GetComponentInChildren<ExpPanel>();

        }
        setTypeEffectPos(1);
        nExpPlane.SetActive(true);
        nExpPanelView.OpenExpPanel(curChapterNum + 1);
    }

    public void OpenExperPlane()
    {
    }

    /// <summary>
    /// Clearing `IsOpenExReset` also makes a running `PlayTimeReset` stop waiting at its next
    /// check.
    /// </summary>
    public void OnCloseStartPanel()
    {
        IsOpenExReset = false;
        nStartPanel.SetActive(false);
        nEffectObj.SetActive(true);
    }

    /// <summary>
    /// States 1 and 3 are blocked with a tip. Any other state sends the award request for the
    /// current one-based chapter.
    /// </summary>
    public void ClickPassedAware()
    {
        if (nTishiId == 1)
        {
            TipsManager.ShowTip("星星不够无法领取");
            return;
        }
        else if (nTishiId == 3)
        {
            TipsManager.ShowTip("奖励已经领取");
            return;
        }

        mReqAward.chapter = (short)(curChapterNum + 1);
        Facade.Instance.SendNotification(DungeonsCommand.NAME, mReqAward, "DUNGEONS_RequestChapterAwareInfo");
        CloseJiangLiPanel();
    }

    /// <summary>
    /// Strips braces and splits on `c`, parsing each piece as an int, e.g. "{1,2}" gives [1, 2]. A
    /// null or empty string yields an empty list.
    /// </summary>
    private List<int> GetInt(string nameStr,char c)
    {
        List<int> nRes = new List<int>();
        if (nameStr == string.Empty || nameStr == null)
        {
            return nRes;
        }
        string tempData = nameStr.Replace("{", string.Empty);
        tempData = tempData.Replace("}", string.Empty);
        char[] aaData = tempData.ToCharArray();
        string temp = string.Empty;
        for (int i = 0; i < aaData.Length; i++)
        {
            if (aaData[i] == c)
            {
                nRes.Add(int.Parse(temp));
                temp = string.Empty;
            }
            else
            {
                temp += aaData[i];
            }

        }
        nRes.Add(int.Parse(temp));
        return nRes;
    }
}
