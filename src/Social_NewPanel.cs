/*
 * Drives a tabbed social window whose tabs are wish, friends, enemies, blacklist, discover and
 * invite reward. Each tab switches the same group of sub-panels on or off. Requests go out as
 * PureMVC notifications to Social_NewCommand. Results are read back from SocialManager, and list
 * rows are rebuilt by cloning template objects spaced 55 units apart. mCurType chooses which
 * SocialManager list is read, which title sprite is shown and what a row click does. mCurPlayerId
 * and mInfo hold the last clicked player for the delete, view and tracking actions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using Config;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class Social_NewPanel : Panel
{
    public List<UIToggle> nToggleBT = new List<UIToggle>();

    public GameObject friendPanel; // 好友
    public GameObject addFriendPlane;	// 添加好友
    public GameObject nWishPlane;						// 祝福许愿
    public GameObject clickEnemyPanel;
    public GameObject inviteMainPanelObj;
    public GameObject awardPanelObj;
    public GameObject inviteCodePanelObj;
    public GameObject invitedFriendListPanelObj;
    public BGTemplate bgTemplate;
    public GameObject drogPanelObj;
    public GameObject recommedDrogPanelObj;
    public UIInput SearchKeyWords;
    public GameObject drogBTTemplet;
    public GameObject recommedDrogBTTemplet;
    public GameObject inviteDrogBTTemplet;
    public GameObject inviteDrogPanelObj;
    public UILabel statusTitle;

    
    public UILabel PlayerNumLabel;
    public UISprite PlayerNumTitle;
    public UILabel tipsText;

    Dictionary<int, GameObject> pageDic = new Dictionary<int, GameObject>();
    private float height;
    /// <summary>
    /// 0 for the wish, friend and discover tabs, 1 for enemies, 2 for the blacklist; passed to
    /// getFriendInfoList and checked in clickPlayer and setPlayerTitleAndNumber.
    /// </summary>
    private int mCurType;

    private long mCurPlayerId;
    private int mCurNumPlayer;

    private FriendInfo mInfo;

    //追踪
    public GameObject nZhuiZongPlane;
    public UILabel nZhuiZongLabName;
    public UILabel nZhuiZongLabNum;
    public UILabel nZhuiZongLabBt;
    public UILabel nPosDec;
    /// <summary>
    /// 0 while the tracking panel offers a track action, 1 after a tracking result has been shown,
    /// so the next ClickZhuiZong only closes the panel.
    /// </summary>
    int mZhuiZongType;
    private int mItempId = 221001; //地图追踪符道具id

    public UIScrollView playerscrollview;
    public UIScrollView findscrollview;

    public UIToggle btnShowWishList; // 祝福
    public UIToggle btnFriendList; // 好友
    public UIToggle btnEnermyList; // 仇人
    public UIToggle btnBlackList; // 屏蔽
    public UIToggle btnShowAddFriendList;	// 发现
    public UIToggle btnShowInviteRewardList1;		// 邀请有礼
    public UIButton btnShowInviteRewardList2;		// 邀请有礼
    public UIButton btnInviteCode;		// 邀请有礼
    public UIButton btnShowInvitedFriendList;		// 邀请有礼
    public UIButton btnClose;	// 关闭

    /// <summary>
    /// Rows of the friend list and the recommend list both live here, although they hang under
    /// different parents, so clear() removes whichever list was built last.
    /// </summary>
    private List<Socia_NewPlayerInfoBT> sociaBTlist = new List<Socia_NewPlayerInfoBT>();
    private List<Socia_NewPlayerInfoBT> sociaBTInviteList = new List<Socia_NewPlayerInfoBT>();

    /// <summary>
    /// Wires the toggles through onChange, which fires when a toggle turns off as well as on; each
    /// handler checks its toggle's value so only the newly selected tab acts.
    /// </summary>
    protected override void _FirstInit()
    {
        RegisterRedPoint();
        EventDelegate.Add(this.btnShowWishList.onChange, this.OnClickWishPlane);
        EventDelegate.Add(this.btnFriendList.onChange, this.OnClickBtnFriendList);
        EventDelegate.Add(this.btnEnermyList.onChange, this.OnClickBtnEnermyList);
        EventDelegate.Add(this.btnBlackList.onChange, this.OnClickBtnBlackList);
        EventDelegate.Add(this.btnShowAddFriendList.onChange, this.OnClickbBtnShowAddFriendList);
        EventDelegate.Add(this.btnShowInviteRewardList1.onChange, this.OnClickShowInviteRewardList);

        UIEventListener.Get(btnShowInviteRewardList2).onClick = OnClickShowInviteRewardListIn;
        UIEventListener.Get(this.btnInviteCode).onClick = OnClickBtnInviteCode;
        UIEventListener.Get(this.btnShowInvitedFriendList).onClick = OnClickBtnShowInvitedFriendList;
        UIEventListener.Get(this.btnClose).onClick = OnClickbtnClose;
    }

    /// <summary>
    /// Asks for recommended friends and the invite reward list, then builds the current list with
    /// resMail and sets the reward glow; the rows built here reflect whatever SocialManager already
    /// holds when this runs.
    /// </summary>
    protected override void _Init()
    {
        FriendRecommendReq req = new FriendRecommendReq();
        InviteRewardReq req2 = new InviteRewardReq();
        Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_RECOMMEND_FRIEND");
        Facade.Instance.SendNotification(Social_NewCommand.NAME, req2, "_SOCIAL_SERVER_REWARD_LIST");

        Socia_NewPlayerInfoBT s = drogBTTemplet.GetComponent<Socia_NewPlayerInfoBT>();
        resMail();
        ShineForFriend();
    }

    /// <summary>
    /// Assumes each tab toggle carries a UIButton on the same object; its hint is the red point
    /// target.
    /// </summary>
    private ButtonHint getButtonHint(UIToggle toggle)
    {
        UIButton btn = toggle.GetComponent<UIButton>();
        return btn.hint;
    }
    private void RegisterRedPoint()
    {
        // All five hints hang under the same parent key, so reading any of them feeds the same
        // function-unit red point.
        RedPointManager.instance.registerRedPoint("Social1", getButtonHint(this.btnShowWishList), "FunctionUnit" + 9);
        RedPointManager.instance.registerRedPoint("Social2", getButtonHint(this.btnFriendList), "FunctionUnit" + 9);
        RedPointManager.instance.registerRedPoint("Social3", getButtonHint(this.btnEnermyList), "FunctionUnit" + 9);
        RedPointManager.instance.registerRedPoint("Social4", getButtonHint(this.btnShowAddFriendList), "FunctionUnit" + 9);
        RedPointManager.instance.registerRedPoint("Social5", getButtonHint(this.btnShowInviteRewardList1), "FunctionUnit" + 9);
    }

    // 有领取则会红/邀请有礼红点加载
    public UISprite nShineSp; // 发光
    /// <summary>
    /// Shows the glow sprite only while SocialManager reports a claimable invite reward.
    /// </summary>
    private void ShineForFriend()
    {
        bool shine = SocialManager.instance.GetRewardShine();
        this.nShineSp.gameObject.SetActive(shine);
    }

    public void OnClickBtnFriendList()
    {
        if (this.btnFriendList.value)
        {
            this.friendPanel.SetActive(true);
            this.addFriendPlane.SetActive(false);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(false);
            this.inviteMainPanelObj.SetActive(false);
            this.awardPanelObj.SetActive(false);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);

            clear();

            // Friend rows use type 0, the same type as the wish and discover tabs.
            mCurType = 0;
            statusTitle.text = "祝福";
            tipsText.text = "[b]祝福可获体力奖励，每天可祝福10次。";

            // Only the request is sent here; the rows are not rebuilt in this method.
            FriendSelectReq req = new FriendSelectReq();
            Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_SELECT_FRIEND_LIST");
        }
    }

    public void OnClickBtnEnermyList()
    {
        if (this.btnEnermyList.value)
        {
            this.friendPanel.SetActive(true);
            this.addFriendPlane.SetActive(false);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(false);
            this.inviteMainPanelObj.SetActive(false);
            this.awardPanelObj.SetActive(false);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);
            // Set before resMail so CreateFriendList reads the enemy list.
            mCurType = 1;
            tipsText.text = string.Empty; 
            statusTitle.text = "操作";
            resMail();
        }
    }

    public void OnClickBtnBlackList()
    {
        if (this.btnBlackList.value)
        {
            this.friendPanel.SetActive(true);
            this.addFriendPlane.SetActive(false);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(false);
            this.inviteMainPanelObj.SetActive(false);
            this.awardPanelObj.SetActive(false);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);
            // Set before resMail so CreateFriendList reads the blacklist.
            mCurType = 2;
            tipsText.text = string.Empty;
            statusTitle.text = "操作";

            resMail();
        }
    }

    public void OnClickWishPlane()
    {
        if (this.btnShowWishList.value)
        {
            this.friendPanel.SetActive(false);
            this.addFriendPlane.SetActive(false);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(true);
            this.inviteMainPanelObj.SetActive(false);
            this.awardPanelObj.SetActive(false);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);
            mCurType = 0;
            tipsText.text = "[b]每天只能许愿1次，凌晨5点后刷新。";
            // Only updates the online/total counter; no rows are built for the wish tab here.
            setPlayerTitleAndNumber();
        }
    }

    public void OnClickbBtnShowAddFriendList()
    {
        if (this.btnShowAddFriendList.value)
        {
            this.friendPanel.SetActive(false);
            this.addFriendPlane.SetActive(true);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(false);
            this.inviteMainPanelObj.SetActive(false);
            this.awardPanelObj.SetActive(false);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);
			tipsText.text = string.Empty; 
            // Runs before mCurType is reset, but CreateRecommendFriendList already picks the type
            // 0 sprite for both 0 and 2, so only type 1 gives a different sprite.
            refreshRecommendFriendList();
            mCurType = 0;
            setPlayerTitleAndNumber();
        }
    }

    /// <summary>
    /// The second invite button routes here, but nothing changes unless the first invite toggle is
    /// already on.
    /// </summary>
    void OnClickShowInviteRewardListIn(GameObject go)
    {
        OnClickShowInviteRewardList();
    }

    public void OnClickShowInviteRewardList()
    {
        if (this.btnShowInviteRewardList1.value)
        {
            // Avoids marking the red point read and refreshing again when the award view is
            // already open.
            if (awardPanelObj.activeInHierarchy == true)
            {
                return;
            }
            //取消红点
            var nodeTemp = RedPointManager.instance.rootNode.getNode("Social5");
            if (nodeTemp != null)
            {
                nodeTemp.OnRead();
            }
            this.friendPanel.SetActive(false);
            this.addFriendPlane.SetActive(false);
            this.clickEnemyPanel.SetActive(false);
            this.nWishPlane.SetActive(false);
            this.inviteMainPanelObj.SetActive(true);
            this.awardPanelObj.SetActive(true);
            this.inviteCodePanelObj.SetActive(false);
            this.invitedFriendListPanelObj.SetActive(false);
            refreshAwardsPanel();
        }
    }

    public void OnClickBtnInviteCode(GameObject go)
    {
        this.friendPanel.SetActive(false);
        this.addFriendPlane.SetActive(false);
        this.clickEnemyPanel.SetActive(false);
        this.nWishPlane.SetActive(false);
        this.inviteMainPanelObj.SetActive(true);
        this.awardPanelObj.SetActive(false);
        this.inviteCodePanelObj.SetActive(true);
        this.invitedFriendListPanelObj.SetActive(false);

        InviteInfoReq req = new InviteInfoReq();
        Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_GET_INVITE_CODE");
    }

    public void OnClickBtnShowInvitedFriendList(GameObject go)
    {
        this.friendPanel.SetActive(false);
        this.addFriendPlane.SetActive(false);
        this.clickEnemyPanel.SetActive(false);
        this.nWishPlane.SetActive(false);
        this.inviteMainPanelObj.SetActive(true);
        this.awardPanelObj.SetActive(false);
        this.inviteCodePanelObj.SetActive(false);
        this.invitedFriendListPanelObj.SetActive(true);

        InviteListReq req = new InviteListReq();
        Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_GET_INVITE_FRIEND_LIST");
    }

	public void ShowFriendListPanel(){
		this.friendPanel.SetActive(true);
		this.addFriendPlane.SetActive(false);
		this.clickEnemyPanel.SetActive(false);
		this.nWishPlane.SetActive(false);
		this.inviteMainPanelObj.SetActive(false);
		this.awardPanelObj.SetActive(false);
		this.inviteCodePanelObj.SetActive(false);
		this.invitedFriendListPanelObj.SetActive(false);
		resMail ();
	}

    // 追踪
    public void ClickZhuiZong()
    {
        if (mZhuiZongType == 1)
        {
            nZhuiZongPlane.SetActive(false);
        }
        else
        {
            // 追踪
            
            long sub = SocialManager.instance.nFriendTrackingTime.time - TimeManager.instance.CurServerTimeSec();
            // Tracking is allowed if any one holds: an item is owned, the paid window is still
            // open, bound gold is more than 10, or gold is more than 10. For example, tracking
            // time 1000 and server time 900 gives sub 100, so the request goes out with no item.
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mItempId) > 0 || sub > 0 || PlayerManager.me.bind_gold > 10 ||
                PlayerManager.me.gold > 10)
            {
                FriendUseTrackingReq req = new FriendUseTrackingReq();
                req.id = this.mCurPlayerId;
                Facade.Instance.SendNotification(Social_NewCommand.NAME, req, "_SOCIAL_LOOK_ENEMY");
            }
            else
            {
                TipsManager.ShowTip("缺少追踪所需要的道具,无法追踪！");
            }
        }
    }

    // 关闭追踪界面
    public void CloseZhuiZongPlane()
    {
        nZhuiZongPlane.SetActive(false);
    }

	// 向服务器请求好友追踪回调
	public void GetZhuiZongEndCallBack(){
		nZhuiZongPlane.SetActive (true);
		nPosDec.text = string.Empty;
		// Status 0 is the success case: name, map and x,y coordinates are shown. Any other status
		// shows the failure text.
		if (SocialManager.instance.nFriendTrackingDec.status == 0) {
			FriendUseTrackingResp resp = SocialManager.instance.nFriendTrackingDec;
			nPosDec.text = "[ffdf01]"+resp.player_name + "[-] 在 [0cff00]"+resp.map_name+"【"+resp.pos_x+","+resp.pos_y+"】";
		} else {
			nPosDec.text = "玩家不在线或追踪失败,获取不到玩家信息!";
        }
		// Switches the panel into result mode, so the button closes it instead of tracking again.
		mZhuiZongType = 1;
		nZhuiZongLabName.text = string.Empty;
		nZhuiZongLabNum.text = string.Empty;
        nZhuiZongLabBt.text = "确 定";
    }

    // 进入追踪界面
    public void goToZhuiZongPanel()
    {
        string strO = "[ffdf01]";
        string strT = "[0cff00]";
        // Reads mInfo, so clickPlayer must have run first to set the target.
        nZhuiZongLabName.text = "消耗"+strO+" 追踪符[-]"+ strT + "*1 [-]对 "+strO+mInfo.name+ "[-] 位置进行追踪。且开始追踪30分钟内可不限次数追踪多名仇人位置。"; 

        nZhuiZongLabNum.text = "追踪消耗："+strO + "追踪符[-]"+strT+"*1[-]" ;  

        long sub = SocialManager.instance.nFriendTrackingTime.time -TimeManager.instance.CurServerTimeSec();
        // The cost label is chosen in the same order as the check in ClickZhuiZong: item first,
        // then bound gold, then gold. With none of them, the item text set above stays.
        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mItempId) > 0)
        {
            nZhuiZongLabNum.text = "追踪消耗："+strO + "追踪符[-]"+strT+"*1[-]" ;  
        }
        else
        if (PlayerManager.me.bind_gold > 10)
        {
            nZhuiZongLabNum.text = "追踪消耗："+strO + "绑定元宝[-]"+strT+"*10[-]" ;
        }
        else if(PlayerManager.me.gold > 10)
        {
            nZhuiZongLabNum.text = "追踪消耗："+strO + "元宝[-]"+strT+"*10[-]" ;
        }
        nZhuiZongLabBt.text="追 踪";
        nPosDec.text = string.Empty;
        mZhuiZongType = 0;
        nZhuiZongPlane.SetActive(true);
    }

    /// <summary>
    /// Destroys the rows in sociaBTlist; invite rows are only destroyed in
    /// refreshInvitedFriendListPanel.
    /// </summary>
    protected override void _Dispose()
    {
        clear();
    }

    public void CloseFindPlane()
    {
        addFriendPlane.SetActive(false);
    }

    // 创建玩家列表
    private void CreateFriendList()
    {
        setPlayerTitleAndNumber();
        int numId = 0;
        List<FriendInfo> lli = SocialManager.instance.getFriendInfoList(mCurType);
        foreach (FriendInfo fi in lli)
        {
            createPlayerBT(fi, numId++);
        }
    }

    /// <summary>
    /// 设置子标题个数和状态
    /// </summary>
    private void setPlayerTitleAndNumber()
    {
        List<FriendInfo> lli = SocialManager.instance.getFriendInfoList(mCurType);
        FriendCompare comp = new FriendCompare();
        // Sorts the list it gets from SocialManager in place with FriendCompare, so rows built
        // afterwards follow that order.
        lli.Sort(comp);
        int numOnline = 0;
        mCurNumPlayer = lli.Count;
        foreach (FriendInfo fi in lli)
        {
            // Anything other than OFFLINE counts as online. For example, 5 entries with 2 offline
            // give a label of 3/5.
            if (fi.status != (int)USER_STATE.OFFLINE)
            {
                numOnline++;
            }
        }
        if (mCurType == 0)
        {
            PlayerNumTitle.spriteName = "XY_TB_02";
        }
        else if (mCurType == 1)
        {
            PlayerNumTitle.spriteName = "XY_TB_01";
        }
        else
        {
            PlayerNumTitle.spriteName = "XY_TB_04";
        }
        // Stores the total in mCurNumPlayer; the online count is wrapped in the white colour tag.
        PlayerNumLabel.text = "[ffffff]   " + numOnline + "[-]/" + mCurNumPlayer + "[-]";
        PlayerNumTitle.MakePixelPerfect();
    }

    // 创建推荐列表
    private void CreateRecommendFriendList()
    {
        List<FriendInfo> lli = SocialManager.instance.getRecommendFriendInfoList();
        FriendCompare comp = new FriendCompare();
        lli.Sort(comp);
        int numOnline = 0;
        int numAll = lli.Count;
        foreach (FriendInfo fi in lli)
        {
            if (fi.status != (int)USER_STATE.OFFLINE)
            {
                numOnline++;
            }
        }
        if (mCurType == 0)
        {
            PlayerNumTitle.spriteName = "XY_TB_02";
        }
        else
        {
            PlayerNumTitle.spriteName = "XY_TB_01";
        }
        PlayerNumLabel.text = "[ffffff]   " + numOnline + "/" + numAll + "[-]";
        int numId = 0;
        foreach (FriendInfo fi in lli)
        {
            createRecommendPlayerBT(fi, numId++);
        }
    }

    /// <summary>
    /// Rebuilds the friend rows and resets the scroll view, then calls the discover handler. If the
    /// discover tab is selected, that handler clears again and builds the recommend rows in their
    /// place.
    /// </summary>
    public void resMail()
    {
        clear();
        CreateFriendList();

        playerscrollview.ResetPosition();
        OnClickbBtnShowAddFriendList();
    }

    public void UpdateWishPanel()
    {
        this.nWishPlane.GetComponent<WishPanel>().UpdateFrame();
    }

    /// <summary>
    /// Rebuilds the rows but keeps the scroll position. The current clip offset is captured now
    /// and, one frame later, the view is moved by its negated y.
    /// </summary>
    public void resMailNotResetScrollView()
    {
        this.clear();
        CreateFriendList();
        var panel = this.playerscrollview.GetComponent<UIPanel>();
        StartCoroutine(PlayFun(new Vector3(0, panel.clipOffset.y * -1, 0)));
    }
    private IEnumerator PlayFun(Vector3 pos)
    {
        yield return 0;// 一定要延迟一帧刷新
        this.playerscrollview.MoveRelative(pos);
    }
    public void refreshRecommendFriendList()
    {
        clear();
        CreateRecommendFriendList();
        findscrollview.ResetPosition();
    }

    /// <summary>
    /// Destroys and forgets every row in sociaBTlist, whichever parent it was created under.
    /// </summary>
    private void clear()
    {
        for (int i = 0; i < sociaBTlist.Count; i++)
        {
            Destroy(sociaBTlist[i].gameObject);
        }
        sociaBTlist.Clear();
    }

    public void clickClose()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Social/SocialPanel");
    }

    private void createRecommendPlayerBT(FriendInfo fi, int numId)
    {
        int count = sociaBTlist.Count;
        Vector3 v = recommedDrogBTTemplet.transform.localPosition;
        // For example, numId 3 places the row 165 units below the template.
        v.y = v.y - 55 * numId;
        GameObject obj = null;
        Socia_NewPlayerInfoBT grip = null;
        // When the index is past the pooled rows, a new clone is created and added to the pool;
        // otherwise the row at that index is reused. After clear() the pool is empty, so every
        // call takes the first branch.
        if (sociaBTlist.Count <= numId)
        {
            obj = (GameObject)Instantiate(recommedDrogBTTemplet);
            grip = obj.GetComponent<Socia_NewPlayerInfoBT>();
            sociaBTlist.Add(grip);
            obj.transform.parent = recommedDrogPanelObj.transform;
            obj.transform.localPosition = v;
            obj.transform.localScale = recommedDrogBTTemplet.transform.localScale;
        }
        else
        {
            obj = sociaBTlist[numId].gameObject;
            grip = sociaBTlist[numId];
        }
        obj.SetActive(true);
        grip.setRecommendFriendInfo(fi);
    }

    private void createInvitePlayerBT(FriendInfo fi, int numId)
    {
        Debug.Log("####################createRecommendPlayerBT:" + fi.name);
        int count = sociaBTInviteList.Count;
        Vector3 v = inviteDrogBTTemplet.transform.localPosition;
        v.y = v.y - 55 * numId;
        GameObject obj = null;
        Socia_NewPlayerInfoBT grip = null;
        // Uses its own pool and parent, but fills the row with the same setRecommendFriendInfo
        // call as the recommend list.
        if (sociaBTInviteList.Count <= numId)
        {
            obj = (GameObject)Instantiate(inviteDrogBTTemplet);
            grip = obj.GetComponent<Socia_NewPlayerInfoBT>();
            sociaBTInviteList.Add(grip);
            obj.transform.parent = inviteDrogPanelObj.transform;
            obj.transform.localPosition = v;
            obj.transform.localScale = inviteDrogBTTemplet.transform.localScale;
            Debug.Log("####################sociaBTInviteList.Count <= numId:");
        }
        else
        {
            Debug.Log("####################else");
            obj = sociaBTInviteList[numId].gameObject;
            grip = sociaBTInviteList[numId];
        }
        obj.SetActive(true);
        grip.setRecommendFriendInfo(fi);
    }

    /// <summary>
    /// Same placement as the recommend rows, but the clone comes from drogBTTemplet under
    /// drogPanelObj and is filled with setInfo.
    /// </summary>
    private void createPlayerBT(FriendInfo fi, int numId)
    {
        int count = sociaBTlist.Count;
        Vector3 v = drogBTTemplet.transform.localPosition;
        v.y = v.y - 55 * numId;
        GameObject obj = null;
        Socia_NewPlayerInfoBT grip = null;
        if (sociaBTlist.Count <= numId)
        {
            obj = (GameObject)Instantiate(drogBTTemplet);
            grip = obj.GetComponent<Socia_NewPlayerInfoBT>();
            sociaBTlist.Add(grip);
            obj.transform.parent = drogPanelObj.transform;
            obj.transform.localPosition = v;
            obj.transform.localScale = drogBTTemplet.transform.localScale;
        }
        else
        {
            obj = sociaBTlist[numId].gameObject;
            grip = sociaBTlist[numId];
        }
        obj.SetActive(true);
        grip.setInfo(fi);
    }

    public void clickPlayer(FriendInfo player)
    {
        mCurPlayerId = player.id;
        mInfo = player;
        // On friend-type tabs a row click requests the player's details. On the enemy and
        // blacklist tabs it opens the action panel for mCurPlayerId.
        if (mCurType == 0)
        {
            PlayerManager.instance.ReqOtherPlayerInfo(player.id);
        }
        else
        {
            clickEnemyPanel.SetActive(true);
        }
    }

    public void clickEnemyInfo()
    {
        // 点击查看场景
        Facade.Instance.SendNotification("CHECKPLAYER_REQ_TARGET_DATA", mInfo.id);
    }

    public void showZhuiZongPanel()
    {
        // 显示追踪
        clickEnemyPanel.SetActive(false);
        addFriendPlane.SetActive(false);
        goToZhuiZongPanel();
    }

    public void DelFriend()
    {

        // A blacklisted player is removed through SocialManager directly; any other player gets a
        // delete-friend notification.
        if (SocialManager.instance.isInBlack(mCurPlayerId))
        {
            SocialManager.instance.RemovePlayerFromBlackList(mCurPlayerId);
        }
        else
        {
            Facade.Instance.SendNotification(Social_NewCommand.NAME, mCurPlayerId, "_SOCIAL_DEL_FRIEND");
        }
        clickEnemyPanel.SetActive(false);
    }

    public void lookForFriends()
    {
        string searchKeyWords = SearchKeyWords.value;
        // Sends the raw input text as typed, with nothing trimmed or checked.
        Facade.Instance.SendNotification(Social_NewCommand.NAME, searchKeyWords, "_SOCIAL_LOOKFOR_FRIEND");
    }

    /// <summary>
    /// 右上角的关闭按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickbtnClose(GameObject go)
    {
        clickEnemyPanel.SetActive(false);
    }

    /// <summary>
    /// Only updates the award view while it is visible, but refreshes the glow every time.
    /// </summary>
    public void refreshAwardsPanel()
    {
        if (awardPanelObj.activeInHierarchy)
        {
            awardPanelObj.GetComponent<InvitePanel>().UpdateAwardsPanel();
        }
        ShineForFriend();
    }

    public void refreshInvitedFriendListPanel()
    {
        int numId = 0;
        for (int i = 0; i < sociaBTInviteList.Count; i++)
        {
            Destroy(sociaBTInviteList[i].gameObject);
        }
        // Old invite rows are destroyed first, so a null response or null friend_info leaves the
        // list empty.
        sociaBTInviteList.Clear();
        InviteListResp resp = SocialManager.instance.inviteFriendListResp;
        if (resp != null && resp.friend_info != null)
        {
            // Copies friend_info before sorting so the stored response keeps its own order.
            List<FriendInfo> lli = new List<FriendInfo>(resp.friend_info);
            FriendCompare comp = new FriendCompare();
            lli.Sort(comp);
            foreach (FriendInfo fi in lli)
            {
                createInvitePlayerBT(fi, numId++);
            }
        }
    }

    public void refreshInviteCodePanel()
    {
        if (inviteCodePanelObj.activeInHierarchy)
        {
            inviteCodePanelObj.GetComponent<InvitePanel>().UpdateInviteCodePanel();
        }
    }

    /// <summary>
    /// Maps "1" to "5" onto the tab toggles; setting a value fires that toggle's onChange handler.
    /// Any other string does nothing.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        if (funType == "1")
        {
            btnShowWishList.value = true;
        }
        else if (funType == "2")
        {
            btnFriendList.value = true;
        }
        else if (funType == "3")
        {
            btnEnermyList.value = true;
        }else if (funType == "4")
        {
            btnShowAddFriendList.value = true;
        }
        else if (funType == "5")
        {
            btnShowInviteRewardList1.value = true;
        }
    }

}
