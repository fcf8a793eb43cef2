/*
 * Drives the main town HUD: Start wires its buttons and starts two coroutines that run for the
 * component's life, one for the counter-attack button and one for the swipe hint. Clicks go to
 * UIManager panels, FightManager targeting or PureMVC notifications. A few fields carry shared
 * layout state: mIsGroupActive tracks the collapsible right-side group, isMenuShow and mIsShow tie
 * the main menu tween to its delayed hide, and affectedGOList records what SetToStyle1 hid so
 * ResetMainUI can restore it. LoadScene and UpdateUIShow refresh the HUD and start newbie guides
 * when the scene or owned functions change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrireLin.Managers.Helper;
using Config;
using HotFixBridge;
using Holder;
using PrireLin.Interface;
using NetProtocol;
using UnityEngine;
using com.game;
using com.game.module.map;
using com.game.data;
using com.u3d.bases.display.character;
using com.game.manager;
using com.net;
using com.game.Public.Confirm;
using com.game.module.core;
using com.game.Public.Message;
using com.game.vo;
using PureMVC.Patterns;
using ModuleCommand;

/// <summary>
/// UI管理类
/// </summary>
public class TownUI : MonoBehaviour
{
    private const int TimeFullCount = 3;//每一次动画多三次播放机会
    public GameObject pingStatus;
    public UILabel pingLable;
    public UISprite pingImage;
    public EndlessTips endlesstips;
    /// <summary>
    ///  Joystick遮片
    /// </summary>
    public GameObject JoyStickMask;

    /// <summary>
    /// Joystick方向
    /// </summary>
    public GameObject JoyStickDirection;

    PlayerAniConifg.directionStatus mplayerdirection;



    public GameObject defaultTipsPlace;
    public GameObject nTempItemSlot;
    public ActivityMapChestInfoView mapChestInfoView;
    public UIButton btnPlayerICON;

    /// <summary>
    /// 主菜单按钮
    /// </summary>
    public UIButton btnMainMenu;
    public UIPlayTween playmainbtn;

    public PathFindingStateWatcher pathFindingStateWatcher;

    public AutoATKStateWatcher autoATKStateWatcher;
    /// <summary>
    /// 重登按钮
    /// </summary>
    public UIButton btnRelogin;

    /// <summary>
    /// 聊天模块
    /// </summary>
    public GameObject chatpart;
    public UIPlayTween tweenTopRight;
    public UIPlayTween tweenBottomRight;

    public UIScrollView scrollMain;
    public UIPlayTween mainmenuTween;
    /// <summary>
    /// True after the menu was last opened by MoveMainMenu(true); the main menu button flips it on
    /// each click.
    /// </summary>
    public bool isMenuShow = false;

    public MainMenuButtonGroup mainMenuGroup;
    public SubMenuButtonGroup subMenuGroup;
    public ActionButtonGroup actionButtonGroup;

    public PlayerInfoMenuGroup playerInfoMenuGroup;

    public ExpFindShortcut expFindView;

    public TargetInfoView targetInfo;

    public UILabel MapName;

    NetProtocol.PlayerAllInfo playerData;
    int index;

    private Vector3 originalMenuPos;
    private Vector3 toMenuPos;

    public FunctionOpenController funcOpenCon;

    public List<UIAnchor> anchorlist = new List<UIAnchor>();

    private Vector3 originalChatPos;

    public GameObject nTempFlyItem;

    /// <summary>
    /// True only while a PlayerShow countdown is running; MoveMainMenu(true) sets it false, which
    /// ends that coroutine before it can hide the menu.
    /// </summary>
    public bool mIsShow;

    public enum MainUIStyle
    {
        None,
        Style0,
        Style1,

        _LastNotUse,
    }
    #region 主城Buff按钮
    public UIButton antiAttack;
    public UIButton btnSell;//市场按钮
    public UIButton btnSetting;//设置按钮
    public UIButton btnTeam;//组队按钮
    public UILabel txtTeamCount;
    public UILabel btnBuffCount;//Buff数目
    #region 试炼组队
    public UIButton btnFBTeamFlag;
    public UILabel txtFBTeamCount;
    public GameObject teamFullAnimation;
    #endregion
    #endregion

    #region 主界面右侧功能按钮显示隐藏

    /// <summary>
    /// 左侧按钮 切换左右侧按钮显示
    /// </summary>
    public UIButton nLeftBT;
    /// <summary>
    /// 左侧按钮 按钮缓动动画
    /// </summary>
    public UIPlayTween Group2;

    public GameObject nShineDaily;
    public GameObject swipeTips;

    /// <summary>
    /// Parallel to nKeyUi: nKeyUi[i] is the key for nGameObjectUI[i], so nKeyUi needs at least as
    /// many entries as this list.
    /// </summary>
    public List<GameObject> nGameObjectUI = new List<GameObject>();
    public List<int> nKeyUi = new List<int>();

    /// <summary>
    /// Starts true and is flipped by each OnClickbtnLeft; UpdateUIShow and SetToStyle1 read it to
    /// know whether Group2 is currently expanded.
    /// </summary>
    private bool mIsGroupActive = true;
    #endregion

    /// <summary>
    /// Each call makes a new copy of the nTempFlyItem template with no parent given, so the caller
    /// must place it.
    /// </summary>
    public FlyItem creteFlyItem()
    {
        var tempObj = (GameObject)Instantiate(nTempFlyItem);
        return tempObj.GetComponent<FlyItem>();
    }

    /// <summary>
    /// Clones the slot template and puts it beside obj as a sibling, with obj's local position and
    /// scale, so obj works as a placeholder for where the new slot appears.
    /// </summary>
    public CommonItemSlot createItemSlot(GameObject obj)
    {
        var tempObj = (GameObject)Instantiate(nTempItemSlot);
        tempObj.transform.parent = obj.transform.parent;
        tempObj.transform.localPosition = obj.transform.localPosition;
        tempObj.transform.localScale = obj.transform.localScale;
        return tempObj.GetComponent<CommonItemSlot>();
    }

    /// <summary>
    /// Starts the guide for every entry whose key equals id, so duplicate keys start several
    /// guides; the sell button is rechecked even when nothing matches.
    /// </summary>
    public void UpdateUIShow(byte id)
    {
        for (int i = 0; i < nGameObjectUI.Count; i++)
        {
            if (nKeyUi[i] == id)
            {
                var obj = nGameObjectUI[i];
                if (obj == null)
                {
                    // A null slot falls back to this HUD's own object as the guide anchor.
                    obj = gameObject;
                }
                // For ids 19, 25 and 36 the collapsed right-side group is expanded first by
                // simulating a click on the left button, which also flips mIsGroupActive back to
                // true.
                if ((!mIsGroupActive) && (id == 19 || id == 25 || id == 36))
                {
                    OnClickbtnLeft(null);
                }
                NewbieGuideManager.instance.BeginNewbieGuide("TownUI_" + id.ToString(), obj);
            }
        }
        btnSellShow();
    }

    private MainUIStyle mUIStyle;

    /// <summary>
    /// Only Style0 and Style1 change anything; None and _LastNotUse just store the style.
    /// </summary>
    public void SetMainUIStyle(MainUIStyle style)
    {
        mUIStyle = style;

        switch (style)
        {
            case MainUIStyle.Style0:
                ResetMainUI();
                break;
            case MainUIStyle.Style1:
                SetToStyle1();
                break;
        }
    }

    /// <summary>
    /// Reactivates everything the last SetToStyle1 recorded, then hides the mini map and auto-pick
    /// group and lets funcOpenCon recheck which functions are owned.
    /// </summary>
    private void ResetMainUI()
    {
        foreach (GameObject go in affectedGOList)
        {
            go.SetActive(true);
        }

        nLeftBT.gameObject.SetActive(true);

        subMenuGroup.HideMiniMap();

        actionButtonGroup.AutoPickGroup.gameObject.SetActive(false);

        funcOpenCon.CheckOwnFunction();
    }

    private void SetToStyle1()
    {
        nLeftBT.gameObject.SetActive(false);

        // A fresh list is made each time, so only the objects hidden by the latest Style1 call are
        // restored later.
        affectedGOList = new List<GameObject>();

        subMenuGroup.ShowMiniMap();

        // Group2 is hidden and recorded only while expanded; if the group is already collapsed it
        // stays as it is and ResetMainUI will not activate it.
        if (mIsGroupActive)
        {
            subMenuGroup.Group2.SetActive(false);
            affectedGOList.Add(subMenuGroup.Group2);
        }

        subMenuGroup.btnMainDun.gameObject.SetActive(false);
        affectedGOList.Add(subMenuGroup.btnMainDun.gameObject);

        playerInfoMenuGroup.taskShortcutInfo.gameObject.SetActive(false);
        affectedGOList.Add(playerInfoMenuGroup.taskShortcutInfo.gameObject);

        // The auto-pick group is shown only when the current map's isSingle equals 1.
        actionButtonGroup.AutoPickGroup.gameObject
            .SetActive(
            MapSceneManager.instance.getCurMapInfo().isSingle == 1);
    }

    private List<GameObject> affectedGOList = new List<GameObject>();

    void Awake()
    {
        AspectUtility.AdaptiveUI();
    }

    /// <summary>
    /// Order matters: playerData must be set by initPlayerInfo before updatePlayerInfo passes it
    /// on, and the joystick is looked up before any later code uses UIManager.instance.JoyStick.
    /// </summary>
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnRelogin).onClick = OnClickbtnRelogin;
        Pool.GetComponent<UIEventListener>(antiAttack).onClick = OnClickAntiAttack;
        Pool.GetComponent<UIEventListener>(nLeftBT).onClick = OnClickbtnLeft;
        Pool.GetComponent<UIEventListener>(btnSetting).onClick = OnClickbtnSetting;
        Pool.GetComponent<UIEventListener>(btnSell).onClick = OnClickbtnSell;
        Pool.GetComponent<UIEventListener>(btnTeam).onClick = OnClickbtnTeam;
        Pool.GetComponent<UIEventListener>(btnFBTeamFlag).onClick = OnClickBtnFBTeam;
		
		RedPointManager.instance.registerRedPoint ("FunctionUnit" + 64, btnMainMenu.hint, "root");

        swipeTips.SetActive(false);
        
        initPlayerInfo();
        GetJoyStick();
        updatePlayerInfo();

        actionButtonGroup.refresicon();

        originalChatPos = chatpart.transform.localPosition;

        BindMenuEvent();

        funcOpenCon.BuildFunction();

        UpdateMapChestUI();

        StartCoroutine(AntiAttackLoop());
        StartCoroutine(CheckSwipeAnimation());
    }

    private void OnClickbtnTeam(GameObject go)
    {
        //组队
        UIManager.instance.ShowUIPanel("UI/Prefab/Party/PartyPanel", true, string.Empty, 0);
    }

    private void OnClickBtnFBTeam(GameObject go)
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel", true, "4", 0);
    }

    private void OnClickbtnSetting(GameObject go)
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/Setting/SettingPanel", true, string.Empty, 1);
    }

    private void OnClickbtnSell(GameObject go)
    {
        UIManager.instance.ShowUIPanel(ResConfig.SELL_HALL_PANEL, true, string.Empty, 0);
    }

    /// <summary>
    /// Polls PlayerInputManager once a second; when it reports a swipe animation, the flag is reset
    /// here and swipeTips is hidden three seconds later, then polling resumes.
    /// </summary>
    private IEnumerator CheckSwipeAnimation()
    {
        while (true)
        {
            while (!ManagerTemplate<PlayerInputManager>.instance.isSwipeAnimationing)
            {
                yield return new WaitForSeconds(1);
            }
            ManagerTemplate<PlayerInputManager>.instance.isSwipeAnimationing = false;
            yield return new WaitForSeconds(3);
            swipeTips.SetActive(false);
        }
    }

    #region 主界面功能按钮操作

    /// <summary>
    /// The 180° turn about Y mirrors the arrow button; mIsGroupActive is toggled on every click
    /// whatever the tween does.
    /// </summary>
    private void OnClickbtnLeft(GameObject go)
    {
        nLeftBT.gameObject.transform.Rotate(new Vector3(0f, 180f, 0f));
        Group2.Play(true);
        mIsGroupActive = !mIsGroupActive;
    }

    #endregion

    /// <summary>
    /// Cycles the selected target through the rebuilt enemy list; with no enemies it does nothing.
    /// </summary>
    private void OnClickAntiAttack(GameObject go)
    {
        FightManager.instance.RebuildEnemyList();
        if (FightManager.instance.EnemyList.Count == 0)
        {
            return;
        }

        PlayerVO currSelectTargetVO = FightManager.instance.selectedTargetVO;

        int currIndex = FightManager.instance.EnemyList.FindIndex(e => e == currSelectTargetVO);
        PlayerVO nextSelectTargetVO = null;
        // A target that is not in the list (index -1) restarts at 0; otherwise the next index
        // wraps, e.g. with 3 enemies and the current one at index 2, 2 + 1 = 3 is out of range, so
        // index 0 is chosen.
        if (currIndex == -1)
        {
            currIndex = 0;
        }
        else
        {
            currIndex = currIndex + 1;
            if (currIndex >= FightManager.instance.EnemyList.Count)
            {
                currIndex = 0;
            }
        }

        nextSelectTargetVO = FightManager.instance.EnemyList[currIndex];
        FightManager.instance.SetSelectedAvatar(nextSelectTargetVO);
        // After the target changes, the PK counter is shown and TownCommand is asked to use the
        // counter-attack skill.
        Facade.Instance.SendNotification("PKMODE_SHOW_COUNTER");
        Facade.Instance.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_REATK");
    }

    /// <summary>
    /// Each second it checks whether the player was hit recently and replays the button tween only
    /// when that state changes, so the animation is not restarted every tick.
    /// </summary>
    private IEnumerator AntiAttackLoop()
    {
        bool flag = false;
        bool lastFlag = false;
        UIPlayTween tween = this.antiAttack.GetComponent<UIPlayTween>();
        yield return 0;// 第一帧要等getcomponect

        while (true)
        {
            yield return new WaitForSeconds(1);

            if (FightManager.instance.EnemyList == null)
            {
                continue;
            }

            // Needs enemies present, a recorded hit (-1 means none) and under 10 server seconds
            // since it; e.g. hit at 100 and now 105 gives 5 < 10, so flag is true.
            flag = FightManager.instance.EnemyList.Count > 0
                   && FightManager.instance.lastBeAttackedTime != -1
                   && TimeManager.instance.CurServerTimeSec() - FightManager.instance.lastBeAttackedTime < 10;

            // Tween group 201 plays for the active state and 202 for the idle state.
            int tweenGroup = flag ? 201 : 202;
            if (flag != lastFlag)
            {
                tween.tweenGroup = tweenGroup;
                tween.Play(true);
            }

            lastFlag = flag;
        }
    }

    private void OnClickbtnRelogin(GameObject go)
    {
    }

    private void DisableAllAnchor()
    {
        foreach (UIAnchor anchor in anchorlist)
        {
            anchor.enabled = false;//设置全部用于屏幕适配的Anchor关闭
        }
    }

    /// <summary>
    /// 场景加载完成时刷新界面信息
    /// </summary>
    public void LoadScene()
    {
        playerInfoMenuGroup.goldenMineInfo.SetSelf();

        playerInfoMenuGroup.kingofPkPanel.SetKingOfPkPanel();

        NewbieGuideManager.instance.BeginNewbieGuide(
            MapSceneManager.instance.getCurMapInfo().sceneId.ToString(),
            this.actionButtonGroup.btnSkillList[0].gameObject
        );

        // The guide with key 100 starts only when sta is below 5 and UIManager reports no open
        // panel.
        if (PlayerManager.me.sta < 5
            && !UIManager.instance.isHasPanel(true))
        {
            UpdateUIShow(100);
        }

        btnSellShow();

        UpdateMapChestUI();
    }

    public void UpdateMapChestUI()
    {
        mapChestInfoView.UpdateInfo(MapChestManager.instance.mapChestActivity);
    }

    private void initPlayerInfo()
    {
        playerData = PlayerManager.me;
    }

    private void GetJoyStick()
    {
        // GameObject.Find returns null when no active object has this name, so the joystick must
        // exist in the scene before Start runs.
        GameObject JoyStickObj = GameObject.Find("PlayerJoyStick");
        EasyJoystick otherJoyStick = JoyStickObj.GetComponent<EasyJoystick>();
        UIManager.instance.JoyStick = otherJoyStick; //获取Joystick 位置 
    }

    private void updatePlayerInfo(params object[] args)
    {
        this.playerInfoMenuGroup.updatePlayerInfo(playerData);
    }

    private void BindMenuEvent()
    {
        Pool.GetComponent<UIEventListener>(btnMainMenu).onClick = OnClickbtnMainMenu;
        Pool.GetComponent<UIEventListener>(btnPlayerICON).onClick = OnClickbtnPlayerICON;
    }

    /// <summary>
    /// Toggles the menu, then re-runs the screen adaptation, since the tweens move anchored
    /// widgets.
    /// </summary>
    private void OnClickbtnMainMenu(GameObject go)
    {
        MoveMainMenu(!isMenuShow);
        FitScreen();
    }

    private void OnClickbtnPlayerICON(GameObject go)
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/BackPack/RoleComPanel", true, "4", 0);
    }

    public void MoveMainMenu(bool direction)
    {
        playmainbtn.Play(direction);
        tweenTopRight.Play(direction);
        tweenBottomRight.Play(direction);
        scrollMain.ResetPosition();
        // Opening shows the menu group and sets mIsShow false, cancelling any hide countdown still
        // running.
        if (direction)
        {
            mainMenuGroup.gameObject.SetActive(true);
            mIsShow = false;
            isMenuShow = true;
        }
        else
        {
            // A hide countdown starts only if none is running and the group is visible, so
            // repeated closes do not stack coroutines.
            if (mIsShow == false && mainMenuGroup.gameObject.activeSelf)
            {
                this.StartCoroutine(this.PlayerShow());
            }
            isMenuShow = false;
        }
    }

    /// <summary>
    /// Counts down 3 seconds of frame time; e.g. at 30 fps about 90 frames pass before the menu
    /// group is deactivated, unless mIsShow is cleared first.
    /// </summary>
    IEnumerator PlayerShow()
    {
        mIsShow = true;
        float totalTime = 3;
        while (mIsShow)
        {
            totalTime -= Time.deltaTime;
            if (totalTime <= 0)
            {
                mainMenuGroup.gameObject.SetActive(false);
                mIsShow = false;
            }
            yield return 0;
        }
    }

    public void CloseFBBT()
    {
        DungeonManager.instance.PlayQuitDungeonBT();
    }

    /// <summary>
    /// 执行全屏适配
    /// </summary>
    public void FitScreen()
    {
        AspectUtility.AdaptiveUI();
    }

    /// <summary>
    /// 更新自动战斗状态
    /// </summary>
    public void UpdateAutoATKState()
    {
        if (actionButtonGroup != null)
        {
            actionButtonGroup.OnAutoATKStateChange();
        }

        if (autoATKStateWatcher != null)
        {
            autoATKStateWatcher.OnAutoATKStateChange();
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {

    }

    #region 试炼组队
    /// <summary>
    /// Waits one frame before reading DungeonManager's team list; with an empty list the flag and
    /// its animation are left as they are.
    /// </summary>
    IEnumerator FBTeamFlagUpdate()
    {
        yield return null;
        if (DungeonManager.instance.nPlayerTeamMemberInfoList.Count > 0)
        {
            btnFBTeamFlag.gameObject.SetActive(true);
            txtFBTeamCount.text = string.Empty + DungeonManager.instance.nPlayerTeamMemberInfoList.Count;
            // The full-team animation shows only when 3 members are listed and this player's
            // team_pos is 1.
            teamFullAnimation.SetActive(DungeonManager.instance.nPlayerTeamMemberInfoList.Count == 3
                && DungeonManager.instance.nMyTeamInfo.team_pos == 1);
        }
    }
    public void Team2MembersInfo()
    {
        this.StartCoroutine(FBTeamFlagUpdate());
    }
    #endregion

    /// <summary>
    /// 主城隐藏交易按钮
    /// </summary>
    void btnSellShow()
    {
        Config.SceneTemplate mapInfo = MapSceneManager.instance.getCurMapInfo();
        // The sell button can be visible only in scene 1010002, and there only when function 33 is
        // owned; any other or missing scene hides it.
        if (mapInfo != null && (mapInfo.sceneId == 1010002))
        {
            btnSell.gameObject.SetActive(PlayerManager.instance.CheckOwnFunction(33));
        }
        else
        {
            btnSell.gameObject.SetActive(false);
        }
    }
}
