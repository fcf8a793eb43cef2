/*
 * Drives the party window: a team-info tab, a nearby-player tab with paging, leader actions and
 * the auto-accept setting. Clicks never talk to the server directly. They send PartyCommand.NAME
 * notifications with a PartyNotes type and a request body, and results come back when
 * PartyMediator calls UpdatePanel, RefreshNearPlayerList or RefreshNearPlayerSencePosition. The
 * nearby list keeps a page pair (mCurnum, mMaxnum); the paging buttons move it locally and each
 * server response overwrites it. Several refresh paths end with a position request for the local
 * player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;


public class PartyPanel : Panel
{
    public UIToggle PartySetting;

    public UIButton btnSetting;
    public UIToggle btnTeamMsgToggle;
    public UIToggle btnNearPlayerToggle;
    public GameObject NearPlayerListPanel;
    public GameObject PartyInfoPanel;
    public UIButton nNextBT;
    public UIButton nLastBT;
    public MemberList memberlist;
    public UIButton btnClosePanel;
    public UIButton btnCreateParty;
    public UIButton btnQuitParty;

    public UIButton btnAssignLeader;
    public UIButton btnKickMember;
    public bool isInParty;
    public PlayerTeamMemberInfo selectMemberInfo;
    public UIToggle toggleCancelSelect;

    private long mCurPlayerId;
    private int mCurNumPlayer = 0;
    private TeamMemberInfo mInfo;
    private int total_page;

    public UILabel txtDesc;
    public UILabel txtPageNum;
    public UILabel LineAndPosition;

    private PlayerScenePositionInfo current_position_info;

    #region 搜索附近玩家列表
    private int mCurnum = 1;
    private int mMaxnum = 1;

    public GameObject nearPlayerDrogBTTemplet;
    public GameObject drogPanelObj;

    private List<Party_NearPlayerInfoBT> nearPlayerInfoBTList = new List<Party_NearPlayerInfoBT>();
    #endregion


    protected override void _Init()
    {
        // Read once at init. UpdatePanel receives its own flag and does not change this field.
        isInParty = ManagerTemplate<PartyManager>.instance.isInParty;

        // The toggle starts on only when both stored keys are 1. Missing keys read as 0, so it
        // starts off on first run.
        if (PlayerPrefs.GetInt("SET_PARTY_AUTOACCEPTINVITE") == 1 && PlayerPrefs.GetInt("SET_PARTY_AUTOACCEPTAPPLY") == 1)
        {
            PartySetting.value = true;
        }
        else
        {
            PartySetting.value = false;
        }

        // Handlers are assigned, not added, so each button keeps only this one onClick callback.
        Pool.GetComponent<UIEventListener>(btnClosePanel).onClick = OnClickClosePanel;
        Pool.GetComponent<UIEventListener>(btnSetting).onClick = OnClickbtnSetting;
        Pool.GetComponent<UIEventListener>(btnCreateParty).onClick = OnClickbtnCreateParty;
        Pool.GetComponent<UIEventListener>(btnQuitParty).onClick = OnClickbtnQuitParty;
        Pool.GetComponent<UIEventListener>(btnAssignLeader).onClick = OnClickbtnAssignLeader;
        Pool.GetComponent<UIEventListener>(btnKickMember).onClick = OnClickbtnKickMember;

        Pool.GetComponent<UIEventListener>(nNextBT).onClick = OnClickbtnNextPage;
        Pool.GetComponent<UIEventListener>(nLastBT).onClick = OnClickbtnLastPage;

        // These handlers run on every value change, including changes made from code in _FunPanel.
        // Each one acts only when its toggle turns on.
        EventDelegate.Add(btnTeamMsgToggle.onChange, OnClickbtnTeamMsgToggle);
        EventDelegate.Add(btnNearPlayerToggle.onChange, OnClickbtnNearPlayerToggle);
    }

    #region 搜索附近玩家列表
    private void OnClickbtnNextPage(GameObject go)
    {
        // Paging stays within 1..mMaxnum; with 3 pages, Next at page 3 sends nothing. The counter
        // moves before the reply arrives, and RefreshNearPlayerList later replaces it with the
        // server's cur_page.
        if (mCurnum < mMaxnum)
        {
            mCurnum++;
            PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, mCurnum, PartyNotes.PARTY_NEAR_PLAYER_LIST);
        }
    }

    private void OnClickbtnLastPage(GameObject go)
    {
        if (mCurnum > 1)
        {
            mCurnum--;
            PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, mCurnum, PartyNotes.PARTY_NEAR_PLAYER_LIST);
        }
    }
    #endregion
    public override void _RefreshPanel()
    {
        // Does not redraw by itself: PartyMediator answers this note by calling UpdatePanel with
        // PartyManager's data.
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyNotes.PARTY_REF_PANEL_INFO);
    }



    private void OnClickbtnSetting(GameObject go)
    {
        // Both auto-accept keys are written together, so the check in _Init treats them as one
        // switch.
        if (PartySetting.value)
        {
            PlayerPrefs.SetInt("SET_PARTY_AUTOACCEPTINVITE", 1);
            PlayerPrefs.SetInt("SET_PARTY_AUTOACCEPTAPPLY", 1);
        }
        else
        {
            PlayerPrefs.SetInt("SET_PARTY_AUTOACCEPTINVITE", 0);
            PlayerPrefs.SetInt("SET_PARTY_AUTOACCEPTAPPLY", 0);
        }
    }
    private void OnClickbtnCreateParty(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, null, PartyNotes.PARTY_CREATE_PARTY);
    }
    private void OnClickbtnQuitParty(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, null, PartyNotes.PARTY_QUIT_PARTY);
    }
    private void OnClickbtnAssignLeader(GameObject go)
    {
        // With no member selected nothing is sent; the selection is the one PartyMediator stored.
        if (selectMemberInfo != null)
        {
            PlayerAppointTeamerReq req = new PlayerAppointTeamerReq();
            req.player_id = selectMemberInfo.id;
            PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, PartyNotes.PARTY_ASSIGN_LEADER);
        }
    }
    private void OnClickbtnKickMember(GameObject go)
    {
        if (selectMemberInfo != null)
        {
            PlayerKickTeamReq req = new PlayerKickTeamReq();
            req.player_id = selectMemberInfo.id;
            PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, PartyNotes.PARTY_KICK_MEMBER);
        }
    }
    public void OnClickbtnTeamMsgToggle()
    {
        if (btnTeamMsgToggle.value)
        {
            PartyInfoPanel.gameObject.SetActive(true);
            NearPlayerListPanel.gameObject.SetActive(false);
            // Switching to the team tab re-requests the local player's position for the position
            // label.
            GetSencePositionReq(PlayerManager.me.id);
        }
    }
    public void OnClickbtnNearPlayerToggle()
    {
        if (btnNearPlayerToggle.value)
        {
            // This tab also requests the current page, so returning to it reloads the page that
            // mCurnum holds.
            PartyInfoPanel.gameObject.SetActive(false);
            NearPlayerListPanel.gameObject.SetActive(true);
            //搜索附近玩家列表
            PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, mCurnum, PartyNotes.PARTY_NEAR_PLAYER_LIST);
            GetSencePositionReq(PlayerManager.me.id);
        }
    }

    public void GetSencePositionReq(long playerId)
    {
        PlayerScenePositionReq req = new PlayerScenePositionReq();
        req.player_id = playerId;
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, PartyNotes.PARTY_NEAR_PLAYER_SENCE_POSITION);
    }
    private void OnClickClosePanel(GameObject go)
    {
        // Invoke finds the method by name, so the string must match _close exactly. After 0.1 s
        // the PARTY_SHOW_PANEL toggle closes the open panel.
        Invoke("_close", 0.1f);
    }
    void _close()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(PartyNotes.PARTY_SHOW_PANEL);
    }

    public void UpdatePanel(bool isInParty, List<PlayerTeamMemberInfo> memberInfo)
    {
        // Each refresh clears the selection state: leader and kick are disabled and the
        // cancel-select toggle is set on, so a leader must reselect a member to act.
        btnAssignLeader.isEnabled = false;
        btnKickMember.isEnabled = false;
        toggleCancelSelect.value = true;
        if (memberInfo != null)
        {
            // Hint text by member count: null or 0 gives the general hint, 1 and 2 ask for one
            // more member, and 3 reports a full team. Any other count leaves the previous text
            // unchanged.
            if (memberInfo.Count == 0)
            {
                txtDesc.text = "组队打怪可获经验加成";
            }
            if (memberInfo.Count == 1)
            {
                txtDesc.text = "再组一人，打怪经验+10%";
            }
            else if (memberInfo.Count == 2)
            {
                txtDesc.text = "再组一人，打怪经验+20%";
            }
            else if (memberInfo.Count == 3)
            {
                txtDesc.text = "队伍已满，打怪经验+20%";
            }
        }
        else
        {
            txtDesc.text = "组队打怪可获经验加成";
        }
        // Outside a party the member list is cleared instead of filled, and create and quit swap
        // their enabled state.
        if (isInParty)
        {
            btnCreateParty.isEnabled = false;
            btnQuitParty.isEnabled = true;
            memberlist.RefreshMemberList(memberInfo);
        }
        else
        {
            btnCreateParty.isEnabled = true;
            btnQuitParty.isEnabled = false;
            memberlist.ClearPartyInfo();
        }
        GetSencePositionReq(PlayerManager.me.id);

    }

    private void clear()
    {
        for (int i = 0; i < nearPlayerInfoBTList.Count; i++)
        {
            GameObject.Destroy(nearPlayerInfoBTList[i].gameObject);
        }
        nearPlayerInfoBTList.Clear();
    }
    public void RefreshNearPlayerList()
    {

        // All old rows are destroyed first, so each redraw clones fresh rows from the template.
        clear();
        NearbyPlayerTeamInfoResp resp = ManagerTemplate<PartyManager>.instance.GetNearPlayerInfoResp();
        mMaxnum = resp.total_page;
        // A total of 0 pages is shown as 1. With cur_page 1 the label reads "1/1", and Next and
        // Last then send nothing.
        if (mMaxnum == 0)
        {
            mMaxnum = 1;
        }
        mCurnum = resp.cur_page;
        txtPageNum.text = mCurnum.ToString() + "/" + mMaxnum.ToString();
        current_position_info = resp.position_info;
        TeamMemberInfo[] list = resp.team_info;

        // index numbers the rows from 0, and createNearPlayerBT uses it for each row's vertical
        // offset.
        List<TeamMemberInfo> dataList = new List<TeamMemberInfo>(list);
        int index = 0;
        if (dataList != null)
        {
            foreach (TeamMemberInfo item in dataList)
            {
                createNearPlayerBT(item, index++);
            }
        }
    }

    public void RefreshNearPlayerSencePosition()
    {
        PlayerScenePositionResp resp = ManagerTemplate<PartyManager>.instance.GetPlayerScenePositionResp();
        if (resp != null)
        {
            // Shows the scene line and coordinates; a null response leaves the previous text.
            LineAndPosition.text = resp.position_info.scene_line + "      X:" + resp.position_info.x + "  Y:" + resp.position_info.y;
        }
    }

    private void createNearPlayerBT(TeamMemberInfo info, int numId)
    {
        Vector3 BTVector = nearPlayerDrogBTTemplet.transform.localPosition;
        // Rows stack downward 55 units apart, starting at the template: index 2 lands 110 below
        // the template's y.
        BTVector.y = BTVector.y - 55 * numId;
        GameObject nearPlayerInfoObj = null;
        Party_NearPlayerInfoBT partyInfo = null;
        // Reuses the row already at this index if there is one; otherwise it clones the template
        // under drogPanelObj with the template's scale. Either way the row is activated before it
        // is filled.
        if (nearPlayerInfoBTList.Count <= numId)//已经创建的按钮 小于 当前要创建的按钮数
        {
            nearPlayerInfoObj = (GameObject)GameObject.Instantiate(nearPlayerDrogBTTemplet);
            partyInfo = nearPlayerInfoObj.GetComponent<Party_NearPlayerInfoBT>();
            nearPlayerInfoBTList.Add(partyInfo);

            nearPlayerInfoObj.transform.parent = drogPanelObj.transform;
            nearPlayerInfoObj.transform.localPosition = BTVector;
            nearPlayerInfoObj.transform.localScale = nearPlayerDrogBTTemplet.transform.localScale;
        }
        else
        {
            nearPlayerInfoObj = nearPlayerInfoBTList[numId].gameObject;
            partyInfo = nearPlayerInfoBTList[numId];
        }
        nearPlayerInfoObj.SetActive(true);
        partyInfo.setInfo(info);
    }

    public void clickPlayer(TeamMemberInfo player)
    {
        // Remembers the clicked player and requests both that player's position and full player
        // info.
        mCurPlayerId = player.id;
        mInfo = player;
        GetSencePositionReq(player.id);
        ManagerTemplate<PlayerManager>.instance.ReqOtherPlayerInfo(player.id);
    }
    public override void _FunPanel(string funType)
    {
        // The argument given to UIManager.ShowUIPanel picks the tab: "1" for team info, "2" for
        // nearby players. Changing the toggle fires its onChange handler, which loads that tab.
        if (funType == "1")
        {
            btnTeamMsgToggle.value = true;
        }
        if (funType == "2")
        {
            btnNearPlayerToggle.value = true;
        }
    }
   

}
