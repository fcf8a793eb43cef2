/*
 * Opens, lays out and closes the game's UI panels, and serves the function-unlock tables that
 * decide which feature buttons exist. Open panels are recorded in ActivityUI by the name they were
 * opened with. ShowUIPanel runs its checks, optionally closes the others, loads the panel and its
 * subordinate chain through _showUIPanel, then resetUI positions them and may replay one deferred
 * request. Closing goes through _closeUIPanel, which recycles the object but only queues its key
 * in ActivityDel, so ResetActivity has to run before the dictionary reflects the close. Two
 * waiting lines feed later opens: mDelayUIMyData holds requests made while any panel is open, and
 * mLevelPanelList holds prioritised panels, while listeners registered in OnInit route show,
 * close, touch, scene, level-up and disconnect messages into these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Config;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

/// <summary>
/// Reached through ManagerTemplate&lt;UIManager&gt;.instance, with OnInit and OnDispose bracketing
/// its listeners. Several methods re-enter ShowUIPanel from inside a close or a reset, so changing
/// one entry point can change what the queues drained by another will do.
/// </summary>
public class UIManager : ManagerTemplate<UIManager>
{
    /// <summary>
    /// Each member's ToString() is a key into mOTPlaneList, which InitReginStr fills. OT_NONE has
    /// no entry and CreateUIView turns it into a null key, so it only creates something when an
    /// explicit path is given.
    /// </summary>
    public enum ObjectType
    {
        OT_TISHI = 0,
        OT_FLYITEM = 1, //< 横扫飞行物
        OT_ITEM = 2, //< 物品框 类似citem可以反复使用
        OT_CURRENCYOPTION = 3, //< 一种货币数据格式显示
        OT_UPDOWN = 4, //< 上下按键，选择显示的数据
        OT_PANEL = 5,
        OT_PANEL2 = 6,
        OT_DIALOG = 7, //< 弹板
        OT_TASKAWARDITEM = 8, //< 物品框 类似citem可以反复使用
        OT_ITEM2 = 9, //背包物品格子2
        OT_MONEYTOOL = 10,
        OT_FLYITEM_SCALE = 11,//缩放式飞行物
        OT_TIPS = 12,//统一小提示
        OT_INPUTDIALOG = 13,
        OT_NONE = 14,//-通用链接界面，可以指定路径
    }
    /// <summary>
    /// Arguments of one ShowUIPanel call held back by ShowDelayUIPanel. resetUI replays them in
    /// arrival order at the default priority.
    /// </summary>
    public class UIMYDATA
    {
        public string _name;
        public bool _isCloseOther;
        public string _funEx;
        public int _openEx;
        public CloseParam _closeParam;
        public UIMYDATA(string name, bool isCloseOther = true, string funEx = "", int openEx = 0, CloseParam closeParam = null)
        {
            _name = name;
            _isCloseOther = isCloseOther;
            _funEx = funEx;
            _openEx = openEx;
            _closeParam = closeParam;
        }
    }
    /// <summary>
    /// The queued priority panel now on screen. WhenCloseShowLevelPanel compares closing names with
    /// it to know when to pop the next entry.
    /// </summary>
    private LevelPanelClass mIsShowLevelPanel;
    /// <summary>
    /// FIFO of deferred opens: appended at the end and taken from index 0 by resetUI.
    /// </summary>
    private List<UIMYDATA> mDelayUIMyData = new List<UIMYDATA>();
    private bool isDelayUIWindows = false;
    /// <summary>
    /// Priority panels waiting to show, kept sorted by _panellevel ascending, so index 0 is the
    /// next one popped.
    /// </summary>
    private List<LevelPanelClass> mLevelPanelList = new List<LevelPanelClass>();
    /// <summary>
    /// True when no queued priority panel is on screen. It starts true so the first priority
    /// request can show at once.
    /// </summary>
    private bool isShowLevelPanelFinish = true;
    /// <summary>
    /// Set by LoadEnterScene or by the first SCENE_ENTERED. Once it is true, CloseUIScene does
    /// nothing, and Clear does not reset it.
    /// </summary>
    private bool mIsInitPrefab = false;
    /// <summary>
    /// Result of the last resetUI. It is false only when no non-fitted panel and no TE_JOYEX panel
    /// was open, and isHasPanel(false) returns it.
    /// </summary>
    private bool nHasCommonWin = false;
    /// <summary>
    /// Panel names still allowed while the current map's sceneType is 10. ShowUIPanel refuses every
    /// other name there with a tip.
    /// </summary>
    private List<string> nCrossBattleWinName = new List<string>();
    /// <summary>
    /// Keys are panel names that CloseUIScene closes on the first scene entry. Only the keys are
    /// read in this class.
    /// </summary>
    private Dictionary<string, string> mCreateWindowsList = new Dictionary<string, string>();
    public bool DungeonGuildbz = false;
    public bool DungeonBossbz = false;
    public EasyJoystick JoyStick = null;

    public enum UIPos
    {
        None,
        Right,     //> 右边
        Middle,    //> 中间
        Middle1,   //> 中间偏左
        Middle2,   //> 中间偏右
        Left,      //> 左边
    }

    /// <summary>
    /// Creation path per ObjectType name. Some entries are also stored per component type name, so
    /// CreateUIView(ot) and CreateUIView&lt;T&gt;() reach the same prefab.
    /// </summary>
    private Dictionary<string, string> mOTPlaneList = new Dictionary<string, string>();
    /// <summary>
    /// Open panels keyed by the name they were opened with. Entries outlive the close until
    /// ResetActivity runs.
    /// </summary>
    private Dictionary<string, GameObject> ActivityUI = new Dictionary<string, GameObject>();
    /// <summary>
    /// Name passed to the ShowUIPanel call in progress. In auto mode, _closeUIPanel keeps panels
    /// whose FitUINameList holds it, and a named CloseUIPanel sets it back to empty.
    /// </summary>
    private string mCurUIName = string.Empty;
    /// <summary>
    /// Keys already closed and recycled but still present in ActivityUI. ResetActivity removes them
    /// and empties this list.
    /// </summary>
    public List<string> ActivityDel = new List<string>();
    /// <summary>
    /// 提醒tips
    /// </summary>
    public List<Tips> activeTipsList = new List<Tips>();
    private TownUI mainMenuUI = null;
    /// <summary>
    /// When non-empty and that panel is open, isCanOpenPanel lets only the names in its
    /// FitUINameList open. It is emptied when the locked panel closes.
    /// </summary>
    private string LockUIPlaneName = string.Empty;
    /// <summary>
    /// While false, ShowUIPanel refuses every panel and named CloseUIPanel calls are ignored. Clear
    /// sets it back to true.
    /// </summary>
    public bool IsEnable = true;
    public Dictionary<long, GameObject> partyCall = new Dictionary<long, GameObject>();
    /*** Function Config Data ***/
    private Config.FuncCfgTbl _ftpl;
    private Config.FuncIndexCfgTbl _fitpl;
    private Config.FunctionOpenAfterConfigTbl _foatpl;
    TouchedObject mCurrentTouchedObject = null;  //记录当前鼠标所在的界面

    /// <summary>
    /// Maps a currency or attribute key to its display text. InitReginStr fills it and
    /// getValueToChina reads it.
    /// </summary>
    Dictionary<string,string> mValueChinaDic = new Dictionary<string, string>();
    /// <summary>
    /// Tips made by CreateTips, kept so that CloseTips can destroy all of them.
    /// </summary>
    private List<NewNormalTips> mNewNormalTips = new List<NewNormalTips>();
    /// <summary>
    /// Non-null while the log panel opened by OpenTheLogPlane is shown.
    /// </summary>
    GameObject mLogPlane = null;  //临时日志的窗口

    /// <summary>
    /// Loads the three function tables, groups them, then registers listeners. Each listener added
    /// here is removed in OnDispose with the same source and handler.
    /// </summary>
    protected override void OnInit()
    {
        _ftpl = ManagerTemplate<DataManager>.instance.GetData<Config.FuncCfgTbl>(ResConfig.TPL_FUNC);
        if (_ftpl == null)
        {
            DaltaVo.LogError("Error: Lost Function Config File.");
        }
        _fitpl = ManagerTemplate<DataManager>.instance.GetData<Config.FuncIndexCfgTbl>(ResConfig.TPL_FUNC_INDEX);
        if (_fitpl == null)
        {
            DaltaVo.LogError("Error: Lost Function Index Config File.");
        }
        _foatpl = ManagerTemplate<DataManager>.instance.GetData<Config.FunctionOpenAfterConfigTbl>(ResConfig.TPL_WILL_OPEN_FUNCTION);
        if (_foatpl == null)
        {
            DaltaVo.LogError("Error: Lost Function Open After Config File.");
        }
        // Runs after the loads because it reads both _fitpl and _ftpl.
        ClassifyFunction();

        EventManager.instance.AddEventListener(EventManager.instance, "UI_SHOW_PLANE", _OnShowPanel);
        EventManager.instance.AddEventListener(EventManager.instance, "UI_CLOSE_PLANE", _OnClosePanel);
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCHCLOSE", _CloseExPanel);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", CloseUIScene);   //跳地图的时候会发这条消息，处理关窗口
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", _OnTouchUI);
        EventManager.instance.AddEventListener(SocketManager.instance, "SOCKET_CLOSE", _OnSocketClose);
        // Protocol 10020 is delivered as an AccountLogoutResp, and _OnCloseGame forwards its
        // reason.
        ProtocolManager.instance.AddProtocolListener(10020, _OnCloseGame);
        EventManager.instance.AddEventListener(RewardManager.instance, "VITALITY_SHOW_RED", _ShineDaily);
        EventManager.instance.AddEventListener(PlayerManager.instance, "PLAYER_LEVEL_UP", NextFunction);

        // Fills the creation paths, the display names, the cross-battle whitelist and the
        // scene-entry close list.
        InitReginStr();
    }

    /// <summary>
    /// Drops session state first, then unregisters exactly the handlers added in OnInit.
    /// </summary>
    protected override void OnDispose()
    {
        Clear();
        EventManager.instance.RemoveEventListener(EventManager.instance, "UI_SHOW_PLANE", _OnShowPanel);
        EventManager.instance.RemoveEventListener(EventManager.instance, "UI_CLOSE_PLANE", _OnClosePanel);
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCHCLOSE", _CloseExPanel);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", CloseUIScene);
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", _OnTouchUI);
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CLOSE", _OnSocketClose);
        ProtocolManager.instance.RemoveProtocolListener(10020, _OnCloseGame);
		
        EventManager.instance.RemoveEventListener(RewardManager.instance, "VITALITY_SHOW_RED", _ShineDaily);
        EventManager.instance.RemoveEventListener(PlayerManager.instance, "PLAYER_LEVEL_UP", NextFunction);
    }

    /// <summary>
    /// 进入场景之前，其实要调用这里
    /// </summary>
    /// <param name="args"></param>
    public void LoadEnterScene(params object[] args)
    {
        ManagerTemplate<NewbieGuideManager>.instance.nIsGoto = true;
        mIsInitPrefab = true;
    }

    /// <summary>
    /// Lights the daily button when any of the three reward checks reports something to claim and
    /// turns it off otherwise. It does nothing until GetMainUI has supplied the town UI.
    /// </summary>
    private void _ShineDaily(params object[] args)
    {
        if (mainMenuUI == null)
            return;

        if (RewardManager.instance.DailyTaskReds > 0 || TaskManager.instance.IsHaveTaskReward() || TaskManager.instance.IsHaveBangHuiRed())
            mainMenuUI.nShineDaily.SetActive(true); 
        else
            mainMenuUI.nShineDaily.SetActive(false); 
    }

    /// <summary>
    /// The first SCENE_ENTERED with mIsInitPrefab false closes each listed window by name and sets
    /// the flag; nothing in this class sets the flag back to false.
    /// </summary>
    private void CloseUIScene(params object[] args)
    {
        if (mIsInitPrefab) {
            return;
        }
        ManagerTemplate<NewbieGuideManager>.instance.nIsGoto = true;
        mIsInitPrefab = true;
        foreach (KeyValuePair<string, string> nPair in mCreateWindowsList) {
            // A name that is not open is skipped inside _closeUIPanel, but resetUI and the
            // priority-queue check still run once for it.
            ManagerTemplate<UIManager>.instance.CloseUIPanel(nPair.Key);
        }

    }

    /**
     *功能:创建静态窗口
     **/
    private void addWindowsName(string name, string uiName) 
    {
        mCreateWindowsList[name] = uiName;
    }

    public TownUI MainMenuUI
    {
        get { return mainMenuUI; }
    }

    /// <summary>
    /// 增加通用面板
    /// </summary>
    /// <param name="ot"></param>
    /// <param name="uiPath"></param>
    /// <param name="objType"></param>
    private void addOTPlane(ObjectType ot, string uiPath, Type objType = null)
    {
        mOTPlaneList[ot.ToString()] = uiPath;
        if (objType != null)
        {
            mOTPlaneList[objType.Name] = uiPath;
        }
    }

    /// <summary>
    /// Looks up typeof(T).Name, which only succeeds for types registered with an objType in
    /// InitReginStr: CommonItemSlot and CurrencyOption in the shown list.
    /// </summary>
    public UIViewBase CreateUIView<T>(GameObject parent = null)
    {
        return DoCreateUIView(typeof(T).Name, parent);
    }

    /// <summary>
    /// 创建通用界面
    /// </summary>
    /// <param name="ot"></param>
    /// <param name="parent"></param>
    /// <param name="path">这个随意路径的方法不推荐使用，请尽量使用ot参数！！！</param>
    /// <returns></returns>
    public UIViewBase CreateUIView(ObjectType ot, GameObject parent = null, string path = "")
    {
        string type = null;
        if(ot != ObjectType.OT_NONE)
            type = ot.ToString();

        return DoCreateUIView(type, parent, path);
    }

    /// <summary>
    /// 创建通用组件
    /// </summary>
    /// <param name="ot"></param>
    /// <param name="parent"> 父亲 如果有那么创建在父亲下 </param>
    /// <returns></returns>
    private UIViewBase DoCreateUIView(string ot, GameObject parent = null, string path= "")
    {
        // Fills the tables on demand if creation comes before they were filled. InitReginStr
        // overwrites by key and skips duplicates, so a second run adds nothing new.
        if (mOTPlaneList.Count == 0)
        {
            InitReginStr();
        }

        Transform parentTf = null;
        if (parent == null)
        {
            parentTf = Scene.Instance.uiLayer;
        }
        else
        {
            parentTf = parent.transform;
        }

        string spth = null;
        // A path made only of spaces counts as empty and falls back to the ot lookup.
        if (path.Trim().Length != 0)
        {
            spth = path;
        }
        else
        {
            if (ot == null)
            {
                DaltaVo.LogError("NoType");
                return null;
            }
            if (!mOTPlaneList.ContainsKey(ot))
            {
                DaltaVo.LogError("No ObjectType:" + ot);
                return null;
            }
            spth = mOTPlaneList[ot];
        }

        GameObject go = Pool.Get(spth,parentTf.transform);
        return go.GetComponent<UIViewBase>();
    }
   
    /// <summary>
    /// Resets session state: the open-panel records, delayed opens, tips list, main UI, lock,
    /// enable flag and display names. Only records are dropped, and the panel objects are not
    /// recycled here. The priority queue, creation paths, cross-battle list and function tables are
    /// kept.
    /// </summary>
    public void Clear()
    {
        isDelayUIWindows = false;
        mDelayUIMyData.Clear();

        ActivityUI.Clear();
        nHasCommonWin = false;
        mCurUIName = string.Empty;
        ActivityDel.Clear();
        activeTipsList.Clear();
        JoyStick = null;
        mainMenuUI = null;
        LockUIPlaneName = string.Empty;
        IsEnable = true;
        partyCall.Clear();
        mCurrentTouchedObject = null;
        mValueChinaDic.Clear();
    }

    /// <summary>
    /// Stores the town UI used by _ShineDaily, and by CanShowLevelPanel through MainMenuUI.
    /// </summary>
    public void GetMainUI(TownUI ui)
    {
        mainMenuUI = ui;
    }

    /// <summary>
    /// Destroys every tip made by CreateTips and forgets them.
    /// </summary>
    public void CloseTips()
    {
        for (int nIndex = 0; nIndex < mNewNormalTips.Count; ++nIndex)
        {
            UnityEngine.Object.Destroy(mNewNormalTips[nIndex].gameObject);
        }
        mNewNormalTips.Clear();

    }
    /// <summary>
    /// Creates the tip from the OT_TIPS path and tracks it until CloseTips.
    /// </summary>
    public NewNormalTips CreateTips()
    {
        NewNormalTips nTips = CreateUIView(ObjectType.OT_TIPS) as NewNormalTips;
        mNewNormalTips.Add(nTips);
        return nTips;
    }

    /// <summary>
    /// Returns the display text for a known key and the key itself otherwise. For example, "gold"
    /// gives its stored text while "abc" comes back as "abc".
    /// </summary>
    public string getValueToChina(string valueType)
    {
        if (mValueChinaDic.ContainsKey(valueType))
        {
            return mValueChinaDic[valueType];
        }
        return valueType;
    }

    /// <summary>
    /// Keeps the whitelist free of duplicates when InitReginStr runs more than once.
    /// </summary>
    private void addCrossWinName(string name)
    {
        if (!nCrossBattleWinName.Contains(name))
        {
            nCrossBattleWinName.Add(name);
        }
    }

    /// <summary>
    /// May run from OnInit and again from DoCreateUIView. Every add here either overwrites by key
    /// or skips a duplicate, so repeats leave the tables as they were.
    /// </summary>
    private void InitReginStr()
    {
        addCrossWinName("UI/Prefab/Dungeons/CrossBattleScene");
        addCrossWinName("UI/Prefab/Chat/ChatPanel");
        addCrossWinName("UI/Prefab/Dungeons/CrossChestPanel");
        addCrossWinName("UI/Prefab/Dungeons/CrossNpPanel");
        addCrossWinName("UI/Prefab/Npc/NpcPanel");
        addCrossWinName("UI/Prefab/Specia/SpecialPanel");
        addCrossWinName("UI/Prefab/MapNavi/MapNaviPanel");


        addStr("coin", "金币");
        addStr("bind_coin", "绑金");
        addStr("gold", "元宝");
        addStr("bind_gold", "绑定元宝");
        addStr("dnf", "点卷");
        addStr("exp", "经验");
        addStr("cultivation", "修为");
        addStr("wakan_value", "灵力值");
        addStr("donate", "帮贡");
        addStr("sta", "体力");
        addStr("god_armor", "神甲");

        addOTPlane(ObjectType.OT_TISHI, "UI/Prefab/Dungeons/TiShiView"); 
        addOTPlane(ObjectType.OT_FLYITEM, "UI/Prefab/Common/FlyItemFu");
        addOTPlane(ObjectType.OT_FLYITEM_SCALE, "UI/Prefab/Common/FlyItemSunny");
        addOTPlane(ObjectType.OT_TIPS, "UI/Prefab/BackPack/NewNoramlTips");
        addOTPlane(ObjectType.OT_ITEM, "UI/Prefab/Backpack/commonItemSlot", typeof(CommonItemSlot));
        addOTPlane(ObjectType.OT_CURRENCYOPTION, "UI/Prefab/Mall/Currency", typeof(CurrencyOption));
        addOTPlane(ObjectType.OT_UPDOWN, "UI/Prefab/Common4/PageGroup");
        addOTPlane(ObjectType.OT_DIALOG, "UI/Prefab/Mall/DialogBG");
        addOTPlane(ObjectType.OT_PANEL, "UI/Prefab/Mall/PanelBG");
        addOTPlane(ObjectType.OT_PANEL2, "UI/Prefab/Mall/PanelBG2");
        addOTPlane(ObjectType.OT_TASKAWARDITEM, "UI/Prefab/Task/AwardItem");
        addOTPlane(ObjectType.OT_ITEM2, "UI/Prefab/Backpack/CSlot_Temp2");


        addOTPlane(ObjectType.OT_MONEYTOOL, "UI/Prefab/Common/MoneyTool");

        addOTPlane(ObjectType.OT_INPUTDIALOG, "UI/Prefab/Common/inputDialog");
        addWindowsName("UI/Prefab/Craft/CraftPanel2", "2"); //制造页签
        addWindowsName("UI/Prefab/ExcitingAct/OpenServiceComPanel","0");//开服活动
        addWindowsName("UI/Prefab/DailyActivity/DailyActivityPanel","null");//日常活动

        addWindowsName("UI/Prefab/BackPack/BackPackPanel","null");//背包
        addWindowsName("UI/Prefab/Dungeons/DungeonsPanel","1#1");//不同模式副本
        addWindowsName("UI/Prefab/MainPanel/MoreFunctionPanel","null");
    }

    /// <summary>
    /// A later call for the same key replaces the text.
    /// </summary>
    private void addStr(string valueType,string China)
    {
        mValueChinaDic[valueType] = China;
    }
    /// <summary>
    /// 创建一个道具框
    /// </summary>
    /// <param name="obj">道具框位置</param>
    /// <param name="type">道具框类型</param>
    /// <returns></returns>
    public CommonItemSlot createItemSlot(GameObject obj,ObjectType type = ObjectType.OT_ITEM)
    {
        CommonItemSlot slot = CreateUIView(ObjectType.OT_ITEM, obj.transform.parent.gameObject) as CommonItemSlot;
        slot.gameObject.transform.localPosition = obj.transform.localPosition;
        return slot;
    }
    /// <summary>
    /// 产生一个坐标轨迹飞行物
    /// </summary>
    /// <returns></returns>
    public FlyItem createFlyItem()
    {
        return CreateUIView(ObjectType.OT_FLYITEM) as FlyItem;
    }
    /// <summary>
    /// 产生一个缩放轨迹飞行物
    /// </summary>
    /// <returns></returns>
    public FlyItem createFlyItemScale()
    {
        return CreateUIView(ObjectType.OT_FLYITEM_SCALE) as FlyItem;
    }
    /// <summary>
        /// 是否此窗口是否打开
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
    public bool isPanelShow(string name)
    {
        return ActivityUI.ContainsKey(name);
    }

    /// <summary>
    /// 删除UI章
    /// </summary>
    /// <param name="name"></param>
    public void removePanel(string name)
    {
        if (ActivityUI.ContainsKey(name))
        {
            ActivityUI.Remove(name);
        }
    }

    /// <summary>
    /// Debug listing of open keys. With panels A and B open it gives "当前面板: --A--B".
    /// </summary>
    public string getCurPlanes()
    {
        string str = "当前面板: ";
        foreach (var item in ActivityUI)
        {
            str += "--" + item.Key;
        }
        return str;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <typeparam name="T">组件类型</typeparam>
    /// <param name="cloneTemp">克隆源</param>
    /// <param name="starPos">克隆位置</param>
    /// <param name="nextPos">克隆偏移</param>
    /// <param name="xNum">偏移克隆X个数</param>
    /// <param name="yNum">偏移克隆Y个数</param>
    /// <param name="nList">克隆添加列表</param>
    /// <returns></returns>
    public List<T> getCloneList<T>(T cloneTemp, GameObject starPos, Vector3 nextPos, int xNum = 1, int yNum = 1,List<T> nList = null) where T : Component
    {
        List<T> tList = new List<T>();
        int nIndex = 0;
        for (int i = 0; i < yNum; i++)
        {
            for (int j = 0; j < xNum; j++)
            {
                if (nList != null)
                {
                    // For example, with xNum 3, yNum 2 and nList holding 4 items, cells 0 to 3 are
                    // skipped. Only row 1, columns 1 and 2 are cloned, at start + (next.x, next.y)
                    // and start + (2 * next.x, next.y).
                    if (nList.Count > nIndex++)
                    {
                        continue;
                    }
                }
                Vector3 nNextPos = starPos.transform.localPosition;
                nNextPos.x = nNextPos.x + j * nextPos.x;
                nNextPos.y = nNextPos.y + i * nextPos.y;
                GameObject go = UnityEngine.Object.Instantiate(cloneTemp.gameObject) as GameObject;
                T t = go.GetComponent<T>();
                go.transform.parent = cloneTemp.gameObject.transform.parent;
                go.transform.localScale = cloneTemp.gameObject.transform.localScale;
                go.transform.localPosition = nNextPos;
                tList.Add(t);
                if (nList != null)
                {
                    nList.Add(t);
                }
            }
        }
        return tList;
    }

	
    /// <summary>
        /// 是否此窗口是否打开
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
    public bool isPanelShow(GameObject go)
    {
        if (go == null) return false;
        foreach (var Pair in ActivityUI) {
            if (Pair.Value.gameObject == go) {
                return true;
            }
	    }
        return false;
    }

    /// <summary>
    /// Null when the name is not open or the object has no Panel.
    /// </summary>
    public Panel getPanel(string name)
    {
        if (ActivityUI.ContainsKey(name))
        {
            return ActivityUI[name].GetComponent<Panel>();
        }
        return null;
    }

    /// <summary>
    /// 是否能显示某个层级顶部窗口
    /// </summary>
    /// <param name="name">显示的面板名字</param>
    /// <param name="isCloseOther">是否关闭已经打开的窗口</param>
    /// <param name="funEx">功能附带参数</param>
    /// <param name="openEx">开服活动内容</param>
    /// <param name="closeParam">附加参数</param>
    /// <param name="panellevel">优先等级</param>
    /// <returns>bool</returns>
    private bool CanShowLevelPanel(string name, bool isCloseOther, string funEx, int openEx, CloseParam closeParam, int panellevel)
    {
        if (panellevel != 100) {
            // A name already waiting is rejected without changing the queue or its stored
            // arguments.
            int index = mLevelPanelList.FindIndex(e => { return e._name == name; });
            // 如果是当前队列中没有，则增加到队列中
            if (index == -1) {
                LevelPanelClass LPClass = new LevelPanelClass();
                LPClass._name = name;
                LPClass._isCloseOther = isCloseOther;
                LPClass._funEx = funEx;
                LPClass._openEx = openEx;
                LPClass._closeParam = closeParam;
                LPClass._panellevel = panellevel;
                mLevelPanelList.Add(LPClass);

                // 按照优先等级由小到大进行排序
                mLevelPanelList = mLevelPanelList.OrderBy(e => e._panellevel).ToList();

                // 判断
                if (ManagerTemplate<NewbieGuideManager>.instance.nIsShow ||
                    !ManagerTemplate<UIManager>.instance.MainMenuUI.funcOpenCon.isAllFunOpenFinish) {
                    return false;
                }
                // Only one queued panel is on screen at a time. isShowLevelPanelFinish is cleared
                // here and set again by WhenCloseShowLevelPanel, IsHasLevelPanelToShow, or ShowUIPanel
                // when it refuses the panel.
                if (isShowLevelPanelFinish) {
                    // The request just added is the one shown, whatever its place after sorting.
                    // Sorting only decides the order of later pops.
                    mIsShowLevelPanel = LPClass;
                    // This removes LPClass from the sorted list, since mIsShowLevelPanel records
                    // it as the one being shown.
                    mLevelPanelList.Remove(LPClass);
                    isShowLevelPanelFinish = false;
                    return true;
                }
                return false;
            }
            else {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Main open path. Its checks run in order: cross-battle whitelist, priority queue, dungeon
    /// block, function unlock, empty name, IsEnable and lock. On success it optionally closes
    /// others, loads the panel chain, lays out and returns the root panel object. Refusals from the
    /// unlock check onward call ReleaseLevelPanel, so the priority slot is freed again.
    /// </summary>
    public GameObject ShowUIPanel(string name, bool isCloseOther = true, string funEx = "", int openEx = 0, CloseParam closeParam = null, int panellevel = 100)
    {
        //-------- 跨服战场景中不能使用的功能 --------//
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 10 && !nCrossBattleWinName.Contains(name)) {
            TipsManager.ShowTip("跨服战无法使用此功能");
            return null;
        }
        //--------------- end ---------------//
        if (CanShowLevelPanel(name, isCloseOther, funEx, openEx, closeParam, panellevel)) {
            if ("UI/Prefab/Dungeons/FloorPanel" == name || "UI/Prefab/Dungeons/DungeonsPanel" == name)
            {
                if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1003 ||
                    ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1001 ||
                    ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1002)
                {
                    TipsManager.ShowTip(3812); // 英雄之域章节副本暂时未开通，敬请期待！
                    return null;
                }
            }
            // For a locked function the configured openHint is shown. openEx 21 has a fixed tip
            // when no config row matches.
            if (!PlayerManager.instance.isOpenUI(openEx)) {
                Config.FuncCfg funcCfg = GetFuncCfgWithOpenIndex(openEx);
                if (funcCfg != null) {
                    TipsManager.ShowTip(funcCfg.openHint);
                }
                else if (openEx == 21) {
                    TipsManager.ShowTip(3523);//江湖历练功能开放提示
                }
                ReleaseLevelPanel(panellevel);
                return null;
            }
            if (name == string.Empty || name == null) { ReleaseLevelPanel(panellevel); return null; }

            if (!IsEnable)
			{
				ReleaseLevelPanel(panellevel);
				return null;
			}

            // The joystick is switched off here, and resetUI switches it back on only when no
            // ordinary panel remains.
            if (JoyStick != null)
            {
                JoyStick.ManualActiveJoystick(false);
            }

            if (!isCanOpenPanel(name))
            {
                ReleaseLevelPanel(panellevel);
                return null;
            }

            // Set before UpdateUIPanel so that auto-closing keeps the panels whose FitUINameList
            // names this one.
            mCurUIName = name;
            // With isCloseOther false the existing panels stay, and resetUI lays out old and new
            // together.
            if (isCloseOther) UpdateUIPanel();
			
			// The list holds the root panel first, then its subordinates in chain order.
			List<GameObject> ls = _showUIPanel(name, string.Empty, funEx, closeParam);
            // Lays out and may replay one delayed open, which can re-enter ShowUIPanel before this
            // call returns.
            resetUI();
            if (ls.Count > 0)
            {
                return ls[0];
            } else {
                return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Frees the slot only for queued levels, so a refused level-100 open never touches the queue
    /// state.
    /// </summary>
    private void ReleaseLevelPanel(int panellevel)
    {
        if (panellevel != 100)
        {
            isShowLevelPanelFinish = true;
        }
    }

    /// <summary>
    /// Example: with lock "A" open and A's FitUINameList holding "B", "B" may open and "C" may not.
    /// If the lock name is set but A is not a key of ActivityUI, any name may open.
    /// </summary>
    private bool isCanOpenPanel(string name)
    {
        if (LockUIPlaneName == string.Empty) return true;


        if (ActivityUI.ContainsKey(LockUIPlaneName))
        {
            GameObject go = ActivityUI[LockUIPlaneName];
            Panel p = go.GetComponent<Panel>();
            if (p.FitUINameList.IndexOf(name) != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 锁住UI在此界面，不能打开其他界面了
    /// </summary>
    /// <param name="name"></param>
    public void SetLockPlaneName(string name)
    {
        LockUIPlaneName = name;
    }

    /// <summary>
    /// 当有严重的BUG的时候，提供给程序员打开日志
    /// </summary>
    public void OpenTheLogPlane()
    {
        if (mLogPlane == null)
        {
            mLogPlane = Pool.GetPanel("UI/Prefab/MyLog/MyLog", Scene.Instance.uiLayer);
        }
        else
        {
            Pool.Recycle(mLogPlane, true);
            mLogPlane = null;
        }

    }

    /// <summary>
    /// Reuses an open panel or loads it from Pool and records it. It sets the close parameters, key
    /// and function string, refreshes the panel, then recurses into SubordinateName with this name
    /// as parent. The chain ends at an empty SubordinateName or a failed load.
    /// </summary>
    private List<GameObject> _showUIPanel(string name, string parentName, string funcEx ="", CloseParam closeParam = null)
    {
        List<GameObject> ls = new List<GameObject>();
        if (name == string.Empty) return ls;
        
        GameObject go = null;
        if (ActivityUI.ContainsKey(name))
        {
            go = ActivityUI[name];
        }
        else
        {
            go = Pool.GetPanel(name, Scene.Instance.uiLayer);
            if (go != null)
            {
                // Recorded only on a successful load, so a failed name leaves no entry.
                ActivityUI.Add(name, go);
            }
        }
		
        if (go == null)
        {
            DaltaVo.LogError("Init UI Fail,Name:" + name + ",parentName:" + parentName);
            return ls;
        }

        ls.Add(go);
        Panel p = go.GetComponent<Panel>();
        // A prefab without a Panel gets one added, but it is returned without refresh and without
        // its subordinates.
        if (p == null)
        {
            p = go.AddComponent<Panel>();
            DaltaVo.LogError("***************窗口类请继承Panel*************"); 

            return ls;
        }
        // Replaced on every open, including reuse of a panel already open, so the latest caller's
        // close action is the one kept.
        p.closeParam = closeParam;
        p.mKeyName = name;
        p.nFunString = funcEx;
        p._RefreshPanel();
        // The strings "null" and "none" are treated like no argument.
        if (!string.IsNullOrEmpty(funcEx) && funcEx != "null" && funcEx != "none")
        {
            p.FunPanel(funcEx);
        }
        // Only SUB_COM panels record the panel that opened them.
        if (p.SubType == Panel.SUBTYPE.SUB_COM)
        {
            p.CurConnectionName = parentName;
        }

        List<GameObject> nChildList = _showUIPanel(p.SubordinateName, name, string.Empty, null);
        for (int i = 0; i < nChildList.Count; i++)
        {
            ls.Add(nChildList[i]);
        }
        return ls;
    }

    /// <summary>
    /// Applies pending removals, then positions the open panels that are not SUB_FITED: one is
    /// centred, two are placed side by side, and three or more are left where they are. It also
    /// updates nHasCommonWin and the joystick, and may replay one delayed open.
    /// </summary>
    private void resetUI()
    {
        // Removals queued in ActivityDel are applied before the count. Without this, panels that
        // were just closed would still be laid out.
        ResetActivity();
        List<string> ls = new List<string>();
        bool isHasJoyEx = false;
        foreach (KeyValuePair<string,GameObject> kg in ActivityUI)
        {
            GameObject obj = ActivityUI[kg.Key];
            if (obj == null)
            {
                continue;
            }
            Panel p = obj.GetComponent<Panel>();
            if (p == null) continue;
            if (p.typeEx == Panel.TYPEEX.TE_JOYEX)
            {
                isHasJoyEx = true;
            }
            // SUB_FITED panels are left out of layout and out of the count below.
            if (p.SubType != Panel.SUBTYPE.SUB_FITED)
            {
                ls.Add(kg.Key);
            }
        }
        if (JoyStick != null)
        {
            JoyStick.ManualActiveJoystick(false);
        }
        // Assumed true and cleared only in the empty case below, so with three or more panels it
        // stays true.
        nHasCommonWin = true;

        if (ls.Count == 1)
        {
            setPosUI(ActivityUI[ls[0]], new Vector2(0f, 0f)); //< 在正中央打开
        }
        else if (ls.Count == 2)
        {
            //< 先判断是否界面为全屏界面

            Panel p1 = getPanel(ls[0]);
            Panel p2 = getPanel(ls[1]);
            Vector2 pos1 = new Vector2(0f, 0f);
            Vector2 pos2 = new Vector2(0f, 0f);

            // Example with Screen.width 1280 (half 640) and widths 800 and 600: Width1 = 160,
            // Width2 = -40, pos1.x = -400 and pos2.x = 300. Width1 > 0 shifts both by +160, giving
            // -240 and 460, while a negative overflow changes nothing.
            if (p1.uiWidge != null && p2.uiWidge != null)
            {
                float Width1 = p1.uiWidge.width - Screen.width / 2f;
                pos1.x = -p1.uiWidge.width / 2f;
                
                float Width2 = p2.uiWidge.width - Screen.width / 2f;
                pos2.x = p2.uiWidge.width / 2f;

                if (Width1 > 0)
                {
                    pos2.x = pos2.x + Width1;
                    pos1.x = pos1.x + Width1;
                }
                if (Width2 > 0)
                {
                    pos2.x = pos2.x - Width2;
                    pos1.x = pos1.x - Width2;
                }

                setPosUI(ActivityUI[ls[0]], pos1);
                setPosUI(ActivityUI[ls[1]], pos2);
            }
            else
            {
                // Used when either panel lacks a uiWidge.
                ReposUI(ActivityUI[ls[0]], UIPos.Left);
                ReposUI(ActivityUI[ls[1]], UIPos.Right);
            }
            
        }
        else if (ls.Count == 0 && !isHasJoyEx)
        {
            if (JoyStick != null)
            {
                JoyStick.ManualActiveJoystick(true);
            }
            nHasCommonWin = false;
        }
        // At most one delayed panel is opened per reset. isDelayUIWindows stops the nested
        // ShowUIPanel call from taking a second entry out of its own resetUI. The rest wait for
        // later resets.
        if (!isHasPanel(true) && mDelayUIMyData.Count > 0 && !isDelayUIWindows)
        {
            isDelayUIWindows = true;
            UIMYDATA wMyData = mDelayUIMyData[0];
            mDelayUIMyData.RemoveAt(0);
            // The stored arguments are replayed at the default priority 100.
            ShowUIPanel(wMyData._name, wMyData._isCloseOther, wMyData._funEx, wMyData._openEx, wMyData._closeParam);
            isDelayUIWindows = false;
        }
    }

    /// <summary>
    /// 延迟显示窗口
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isCloseOther"></param>
    /// <param name="funEx"></param>
    /// <param name="openEx"></param>
    /// <param name="closeParam"></param>
    public void ShowDelayUIPanel(string name, bool isCloseOther = true, string funEx = "", int openEx = 0, CloseParam closeParam = null)
    {
        // Any recorded panel, scene panels included, defers the request. Deferred requests run in
        // arrival order, one per resetUI, once ActivityUI is empty.
        if (isHasPanel(true))
        {
            mDelayUIMyData.Add(new UIMYDATA(name, isCloseOther, funEx, openEx, closeParam));
        }
        else
        {
            ShowUIPanel(name, isCloseOther, funEx, openEx, closeParam);
        }
    }

    /// <summary>
    /// Auto-closes every open panel, then applies removals and relays out. Fitted panels, and those
    /// listing mCurUIName in FitUINameList, survive.
    /// </summary>
    public void UpdateUIPanel()
    {
		
        // The keys are copied first because _closeUIPanel must not change ActivityUI while it is
        // being enumerated. It only queues names in ActivityDel, which ResetActivity then applies.
        HashSet<string> ls = new HashSet<string>();
		foreach(KeyValuePair<string,GameObject> item in ActivityUI)
        {
            ls.Add(item.Key);
        }
        
        foreach (string key in ls)
        {
            _closeUIPanel(key, true);
        }
        ResetActivity();
        resetUI();
    }

    /// <summary>
    /// Removes each queued key from ActivityUI and empties the queue. Removing a key that is
    /// missing does nothing.
    /// </summary>
    private void ResetActivity()
    {
		for (int i = 0; i < ActivityDel.Count; ++i)
        {
			ActivityUI.Remove(ActivityDel[i]);
		}
        ActivityDel.Clear();
    }


    /// <summary>
    /// 判断是否有窗口（除场景的主界面，体力界面）
    /// </summary>
    /// <returns></returns>
    public bool isHasPanelEx()
    {
        if(ActivityUI.Count == 1)
        {
            if (ActivityUI.ContainsKey("UI/Prefab/MainPanel/MoneyPanel"))
                return false;

            if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 8 && ActivityUI.ContainsKey("UI/Prefab/Dungeons/DungeonScenePlane"))
                return false;
        }
            
        return ActivityUI.Count > 0;
    }

    /// <summary>
    /// 判断是否有窗口
    /// </summary>
    /// <param name="includeScenePanel">是否包含常驻面板</param>
    /// <returns></returns>
    public bool isHasPanel(bool includeScenePanel = false)
    {
        if (includeScenePanel)
            return ActivityUI.Count > 0;
        else
        {
            return nHasCommonWin;
        }
                
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="p"></param>
    public void CloseUIPanel(Panel p)
    {
        if (p == null)
        {
            DaltaVo.LogError("Xproject: CloseUIPanel Fail not Found!!!!");
            return;
        }

		if (string.IsNullOrEmpty (p.mKeyName))
        {
            DaltaVo.LogError("Xproject: Open Panel not Use UIManager, Can not Close it by UImanager");
            DaltaVo.LogError("Xproject: CloseUIPanel Fail p.mKeyName IsNullOrEmpty!!!!!!!!");
			return;
		}
        CloseUIPanel(p.mKeyName);
    }

    /// <summary>
    /// 根据优先等级关闭完毕后处理，是否打开待开窗口
    /// </summary>
    /// <param name="name">窗口名字</param>
    private void WhenCloseShowLevelPanel(string name)
    {
        if (mIsShowLevelPanel != null)
        {
            if (name == mIsShowLevelPanel._name) {
                isShowLevelPanelFinish = true;
                if (mLevelPanelList.Count > 0) {
                    mIsShowLevelPanel = mLevelPanelList[0];
                    mLevelPanelList.RemoveAt(0);
                    ShowUIPanel(mIsShowLevelPanel._name, mIsShowLevelPanel._isCloseOther, mIsShowLevelPanel._funEx, mIsShowLevelPanel._openEx, mIsShowLevelPanel._closeParam, mIsShowLevelPanel._panellevel);
                }
            }
        }
    }

	/// <summary>
	/// ,窗口关闭的时候检测是否有等级窗口依然在等待
	/// </summary>
	public void IsHasLevelPanelToShow()
	{
        if (mLevelPanelList.Count > 0) {
            if (!isPanelShow(mLevelPanelList[0]._name)) {
                mIsShowLevelPanel = mLevelPanelList[0];
                isShowLevelPanelFinish = true;
                mLevelPanelList.RemoveAt(0);
                ShowUIPanel(mIsShowLevelPanel._name, mIsShowLevelPanel._isCloseOther, mIsShowLevelPanel._funEx, mIsShowLevelPanel._openEx, mIsShowLevelPanel._closeParam, mIsShowLevelPanel._panellevel);
            }
        }
        else {
            isShowLevelPanelFinish = true;
        }
	}
	
    /// <summary>
    /// The default empty name closes all non-fitted panels through UpdateUIPanel, even while
    /// IsEnable is false. A named close runs in a fixed order: recycle, relayout (which applies the
    /// removal), the close action, then the priority queue.
    /// </summary>
    public void CloseUIPanel(string name = "")
    {
        if (name == string.Empty)
        {
            UpdateUIPanel();
            return;
        }
        // While IsEnable is false, closes by name are ignored, just as opens are in ShowUIPanel.
        if (!IsEnable)
        {
            return;
        }
        mCurUIName = string.Empty;
        CloseParam closeParam = _closeUIPanel(name);
        resetUI();
        // Runs after resetUI, so a follow-up panel opened by the close action finds ActivityUI
        // without the closed panel.
        ProcessCloseAction(closeParam);
		WhenCloseShowLevelPanel (name);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isAuto"></param>
    /// <returns>关闭后操作对象</returns>
    private CloseParam _closeUIPanel(string name, bool isAuto = false)
	{
        CloseParam closeParam = null;
        if (name == string.Empty) return closeParam;
        
        // A name already in ActivityDel is pending removal. Skipping it stops the same panel from
        // being recycled twice in one pass.
        if (ActivityUI.ContainsKey(name) && !ActivityDel.Contains(name))
        {
            GameObject go = ActivityUI[name];
            // A destroyed or null object is reported, queued for removal and treated as closed
            // without a CloseParam.
            if (go == null)
            {
                ErrorLogManager.instance.SendErrorLog(string.Format("_closeUIPanel Error!!!!!!!!!!!!!!!!!!!: {0}",name));
                ActivityDel.Add(name);
                return closeParam;
            }
            Panel p = go.GetComponent<Panel>();
			// Without a Panel the entry stays in ActivityUI.
			if (p == null)
            {
                return closeParam;
            }
            // In a manual close these conditions are ignored and the panel closes anyway.
            if (p.SubType == Panel.SUBTYPE.SUB_FITED || (p.FitUINameList.IndexOf(mCurUIName) != -1 && mCurUIName != string.Empty))
            {
                if (isAuto)
                {
                    return null;
                }
            }

            closeParam = p.closeParam;
			string subName = p.SubordinateName;

            // The object is recycled now, but its ActivityUI entry is removed only when
            // ResetActivity runs. Callers must reset before relying on isPanelShow or a count.
            Pool.Recycle(go, p.nClearDelete);

            ActivityDel.Add(name);
            // Closing the locked panel lifts the lock, so other panels can open again.
            if (name == LockUIPlaneName)
            {
                LockUIPlaneName = string.Empty;
            }
            if (p.SubType != Panel.SUBTYPE.SUB_FITED)
			    _closeUIPanel(subName,true);
		}


        return closeParam;
	}

    /// <summary>
    /// 处理关闭动作
    /// </summary>
    /// <param name="closeParam"></param>
    private void ProcessCloseAction(CloseParam closeParam)
    {
        if (closeParam == null) {
            return;
        }

        if (closeParam.callback != null)
        {
            closeParam.callback(closeParam.callbackExParams);
        }
        else
        {
            if (closeParam.name != null)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel(closeParam.name, true, closeParam.funEx);
            }
        }

    }

    /// <summary>
    /// Swaps in an empty list before destroying, so activeTipsList is empty even if a destroy
    /// throws. The exception is logged, not rethrown, and null entries are skipped.
    /// </summary>
    public void RemoveAllTips()
    {
        try
        {
            var tempActiveTipsList = new List<Tips>(activeTipsList);
            activeTipsList = new List<Tips>();

            foreach (var tip in tempActiveTipsList)
            {
                if(tip != null && tip.gameObject != null)
                    UnityEngine.Object.Destroy(tip.gameObject);
            }

        }
        catch (Exception ex)
        {
            DaltaVo.Log(ex);
        }
    }

    /// <summary>
    /// One group per function-index row, built by ClassifyFunction.
    /// </summary>
    private List<FunctionGroup> functiongrouplist = new List<FunctionGroup>();

    public List<FunctionGroup> FunctionGroupList
    {
        get { return functiongrouplist; }
    }

    public List<FunctionUnitData> funcUnitDataList = new List<FunctionUnitData>();
    /// <summary>
    /// Units scanned by CalMoreFunctionHint and UpdateAllFunctionHint.
    /// </summary>
    public List<FunctionUnit> functionUnitList_all = new List<FunctionUnit>();


    // 功能优化，将功能重新分类，方便显示
    private void ClassifyFunction ()
    {
        foreach (FuncIndexCfg ficfg in _fitpl.data)
        {
            List<FuncCfg> funlist = _ftpl.data.FindAll(e => e.typeIndex == ficfg.id);
            FunctionGroup funGroup = new FunctionGroup();
            funGroup.location = ficfg.buildLocation;
            funGroup.ficfg = ficfg;
            funGroup.functionlist = funlist;
            functiongrouplist.Add(funGroup);
        }
    }

    /// <summary>
    /// 计算更多功能身上的小红点（功能开启红点)
    /// </summary>
    /// <returns></returns>
    public int CalMoreFunctionHint()
    {
        int num = 0;
        foreach (FunctionUnit fUnit in functionUnitList_all)
        {
            if (fUnit != null && fUnit.gameObject != null && fUnit.gameObject.activeSelf)
            {
                if (fUnit.FUData.ficfg.buildLocation == 7 && fUnit.CalHintNum(fUnit.fcfg) > 0)
                {
                    num ++;
                }
            }
        }

        return num;
    }

    /// <summary>
    /// Refreshes the hints of active units, then checks the first unit with openIndex 41 again
    /// whether or not it is active.
    /// </summary>
    public void UpdateAllFunctionHint()
    {
        foreach (FunctionUnit fUnit in functionUnitList_all)
        {
            if (fUnit != null && fUnit.gameObject != null && fUnit.gameObject.activeSelf)
            {
                fUnit.CheckHint();
            }
        }

        int index = functionUnitList_all.FindIndex(e => e.fcfg.openIndex == 41);
        if (index != -1)
        {
            functionUnitList_all[index].CheckHint();
        }
    }

    // 获取功能分类配置
    public FuncIndexCfg GetFuncIndexCfg(int id)
    {
        return _fitpl.data.Find(e => e.id == id);
    }

    // 获取功能配置
    public FuncCfg GetFuncCfgWithOpenIndex(int openindex)
    {
        return _ftpl.data.Find(e => e.openIndex == openindex);
    }

    //获取即将开启功能配置
    public FunctionOpenAfterConfig GetWillFuncCfg(int lv)
    {
        return _foatpl.data.Find(e => e.lv == lv);
    }

    /// <summary>
    /// 检测是否是根据特殊规则隐藏功能
    /// </summary>
    /// <param name="openindex"></param>
    /// <returns></returns>
    public bool NeedHideInSpecial(int openindex)
    {
        bool result = false;
        switch (openindex)
        {
            // 隐藏首充功能
            case 37:
                {
                    if (GiftManager.instance.CanOpenFirstRechargePanel())
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                    break;
                }
        }

        return result;
    }

    // 判断这个功能是否激活了
    public bool IsFunctionAvailable(FuncCfg fcfg)
    {
        bool result = false;
        if (fcfg != null)
        {
            if (fcfg.openIndex != 0)
            {
                List<PanelId> PanelIdList = PlayerManager.instance.OwnPanelList;
                int index = PanelIdList.FindIndex(e => e.id == fcfg.openIndex);
                if (index != -1)
                {
                    switch (PanelIdList[index].status)
                    {
                        case (int)FUNCTION_STATE_INFO.FUNCTION_STATE_INFO_UNLOCKED:
                            {
                                result = true;
                                break;
                            }

                        case (int)FUNCTION_STATE_INFO.FUNCTION_STATE_INFO_LOCKED:
                            {
                                result = false;
                                break;
                            }
                    }
                }
            }
            else
            {
                result = true;
            }
        }

        return result;
    }

    // 检测这个按钮是否存在
    public bool IsFunctionExist(FuncCfg fcfg)
    {
        if (fcfg != null)
        {
            return IsFunctionExistById(fcfg.openIndex);
        }
        return false;
    }


    /// <summary>
    /// True when the id is present in OwnPanelList, whatever its status.
    /// </summary>
    public bool IsFunctionExistById(int openIndex)
    {
        bool result = false;
        // openIndex 0 always gives false here, while IsFunctionAvailable treats 0 as available.
        if (openIndex != 0)
        {
            List<PanelId> PanelIdList = PlayerManager.instance.OwnPanelList;
            int index = PanelIdList.FindIndex(e => e.id == openIndex);
            if (index != -1)
            {
                result = true;
            }
        }
        return result;
    }

    

    /// <summary>
    /// Acts only while the loaded Unity level is "Map" and ignores the event elsewhere.
    /// </summary>
    private void _OnSocketClose(params object[] args)
    {

        if (Application.loadedLevelName == "Map")
        {
            OnSocketClose();
        }
    }

    /// <summary>
    /// 【记录鼠标当前的按钮对象】
    /// </summary>
    /// <param name="args"></param>
    private void _OnTouchUI(params object[] args)
    {
        if (args[0] != null)
        {
            TouchedObject obj = args[0] as TouchedObject;
            mCurrentTouchedObject = obj;
        }
    }
    public TouchedObject GetCurrentTouchObj()
    {
        return mCurrentTouchedObject;
    }
   
    /// <summary>
    /// Re-broadcasts with the reason as the only argument; this class does not open a panel itself.
    /// </summary>
    private void ShowClosePanel(int reason)
    {

        EventManager.instance.DispatchEvent(SocketManager.instance,"DISCONNECT_SHOW_PANEL",new object[]{reason});
    }

    /// <summary>
    /// The logout response is the second argument, and its reason is forwarded unchanged.
    /// </summary>
    private void _OnCloseGame(params object[] args)
    {
        AccountLogoutResp resp = (AccountLogoutResp)args[1];
        ShowClosePanel(resp.reason);

    }
    /// <summary>
    /// Passes reason 1.
    /// </summary>
    public void OnSocketClose()
    {

        ShowClosePanel(1);
    }

    /// <summary>
    /// On TOUCHCLOSE, auto-closes every panel with typeEx TE_CLOSE. The loop can go on because
    /// _closeUIPanel only queues removals. Fitted panels stay open, and the close actions of the
    /// closed panels are not run.
    /// </summary>
    private void _CloseExPanel(params object[] args)
    {

        foreach (KeyValuePair<string, GameObject> kg in ActivityUI)
        {
            GameObject obj = kg.Value;
            Panel p = obj.GetComponent<Panel>();
            if (p != null)
            {
                if(p.typeEx == Panel.TYPEEX.TE_CLOSE)
                {
                    _closeUIPanel(kg.Key, true);
                }
            }
        }
        ResetActivity();
        resetUI();
    }

    /// <summary>
    /// 【辅助函数 当等级升级的时候查找下个功能开启】
    /// </summary>
    private void NextFunction(params object[] args)
    {
        FunctionOpenAfterConfig cfg = GetWillFuncCfg(PlayerManager.me.lv);
        if (cfg != null)
        {
            if (cfg.fmId.Count > 0)
            {
                string strfuncex = string.Empty;
                for (int i = 0; i < cfg.fmId.Count; i++)
                {
                    if (!PlayerManager.instance.isOpenUI(cfg.fmId[i]))
                    {
                        strfuncex += cfg.fmId[i] + "#";
                    }
                }
                if (strfuncex != string.Empty)
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.NEXT_FUNCTION,true,strfuncex,0,null,70);
                }
            }
        }

    }

    #region UI函数
    /// <summary>
    /// Opens with all defaults, closing the other panels at level 100.
    /// </summary>
    private void _OnShowPanel(params object[] args)
    {
        string name = args[0] as string;
        ShowUIPanel(name);
    }

    /// <summary>
    /// Goes through CloseUIPanel, so an empty string closes all panels.
    /// </summary>
    private void _OnClosePanel(params object[] args)
    {
        string name = args[0] as string;

        CloseUIPanel(name);
    }

    //<设置ＵＩ的坐标
    public void setPosUI(GameObject ui, Vector2 pos)
    {
        ui.transform.localPosition = new Vector3(pos.x, pos.y, ui.transform.localPosition.z);
    }

    /// <summary>
    /// Middle1 and Middle2 offset the panel. Left, Middle and Right put it at the local origin, and
    /// None leaves it unchanged.
    /// </summary>
    public void ReposUI(GameObject ui, UIPos pos)
    {
        switch (pos)
        {
            case UIPos.Left:
                ui.transform.localPosition = new Vector3(0, 0, ui.transform.localPosition.z);
                break;
            case UIPos.Middle1:
                ui.transform.localPosition = new Vector3(-100, 50, ui.transform.localPosition.z);
                break;
            case UIPos.Middle2:
                ui.transform.localPosition = new Vector3(0, 50, ui.transform.localPosition.z);
                break;
            case UIPos.Middle:
                ui.transform.localPosition = new Vector3(0, 0, ui.transform.localPosition.z);
                break;
            case UIPos.Right:
                ui.transform.localPosition = new Vector3(0, 0, ui.transform.localPosition.z);
                break;
            default:
                break;
        }

        
    }

    /// <summary>
    /// 根据鼠标点击按钮的坐标进一步计算提示框的坐标
    /// </summary>
    /// <param name="currentpos"></param>
    /// <returns></returns>
    public Vector3 CalTipsPos(Vector3 currentpos)
    {
        float hfscreenh = 0.5f * Screen.height;
        float hfscreenw = 0.5f * Screen.width;
        float powervalue = 100;
        Vector3 postips = new Vector3();
        if (currentpos.x < hfscreenw && currentpos.y < hfscreenh)
        {
            postips = currentpos + new Vector3 (powervalue,2 * powervalue,0);
        }
        else if (currentpos.x > hfscreenw && currentpos.y < hfscreenh)
        {
            postips = currentpos + new Vector3(-powervalue, powervalue, 0);
        }
        else if (currentpos.x > hfscreenw && currentpos.y > hfscreenh)
        {
            postips = currentpos + new Vector3(-powervalue, powervalue, 0);
        }
        else if (currentpos.x < hfscreenw && currentpos.y > hfscreenh)
        {
            postips = currentpos + new Vector3(powervalue, powervalue, 0);
        }

        return postips;
    }
    #endregion

   

}
