/*
 * Drives the team-dungeon lobby panel: on enable it builds one map button per team boss table row,
 * selects the first one and asks the server for that dungeon's team list. The reply handler
 * filters the list and calls ShowPlane, which picks one of three states (no teams listed, a team
 * list, or the player's own team). ShowPlane then swaps the visible sub-panel and relabels the two
 * action buttons. Each button's GameObject name is the key that ClickEvent dispatches on, so
 * ShowPlane and ClickEvent must use the same names. mCurTeamBossCfg, set whenever a map is
 * selected, is the shared selection that the create, quick-join and start logic reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DungeonTeamPanel : MonoBehaviour {

    /// <summary>
    /// Set to the most recently enabled panel in OnEnable.
    /// </summary>
    public static DungeonTeamPanel nMyInstance;

    public DungeonTeamMap nTempDungeonTeamMap;

    /// <summary>
    /// Filled by CreateMap in table order; getTeamMap falls back to its first entry.
    /// </summary>
    private List<DungeonTeamMap> mTeamMapList = new List<DungeonTeamMap>();

    public List<UIButton> nClickBts = new List<UIButton>();

    public List<GameObject> nShowPlanes = new List<GameObject>();

    public GameObject nSelectMask;
    public UILabel nSelectName;
    private List<DungeonTeamInfo> mTeamInfoList = new List<DungeonTeamInfo>();
    public DungeonTeamInfo nTempDungeonTeamInfo;

    public UILabel nNoneTeamDec;
    public UILabel nNoneTeamDec2;

    public UILabel TimeLeftSeconds;

    public ClonePrefab nCloneTalk;

    private List<DTeamDp> mTeamDpList = new List<DTeamDp>();

    public DTeamDp nDTeamDp;
    /// <summary>
    /// Latest team list reply, already filtered by MapTeamInfo; null before the first reply and
    /// after OnDisable.
    /// </summary>
    private NetProtocol.PlayerGetTeam2sResp mPlayMapTeamInfo;
    private NetProtocol.PlayerTeam2InfoResp mMyTeamInfo;

    public GameObject nCreatePlane;
    public UIInput nLimitVaule;
    public GameObject nShowBeginPlane;

    /// <summary>
    /// Config of the selected dungeon, assigned in ClickMapBT; create, quick-join and the
    /// start-button check read it, so a map must be selected before those run.
    /// </summary>
    private Config.TeamBossCfg mCurTeamBossCfg;
  
    public UIToggle nToggle;
    public UIToggle nToggleEx;

    public UIButton nDesBt;
    public GameObject nTips;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nDesBt).onClick = OnClickHelpBt;
    }
    void OnClickHelpBt(GameObject go)
    {
        string tStr = "1.最多3人组队进入，各副本每天3次挑战机会" +
                      " \n2.掉落装备、神兵洗练材料,各副本特点如下（均为多波次怪物副本）" +
                      "\n3.烈焰火山：击杀一波怪物释放新一波，存在倒计时。" +
                      "\n4.幽冥神殿：每一波怪物存在击杀倒计时，若在下一波来临前未全" +
                      "\n   部击杀则挑战失败" +
                      "\n5.地狱之门：每一波怪物存在入场倒计时，时限到达后场景内自动生" +
                      "\n   成一波新怪物";
        // The tip is parented and placed where nTips sits, not at nTips itself.
        TextTip.show(tStr, nTips.transform.parent, nTips.transform.localPosition);
    }


    /// <summary>
    /// 确认进入
    /// </summary>
    public void ClickEnterTeam()
    {
        NetProtocol.PlayerTeam2ReadyReq tTeamInfoReq = new NetProtocol.PlayerTeam2ReadyReq();
        // Same type-2 ready request that the "qr" key sends from ClickEvent.
        tTeamInfoReq.type = 2;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(13321, tTeamInfoReq);
        // Hiding the plane makes the PlayFun countdown stop without sending its own automatic
        // confirm.
        nShowBeginPlane.gameObject.SetActive(false);
    }


    /// <summary>
    /// Linear search by config id; when no map matches, the first map is returned, and an empty
    /// list throws.
    /// </summary>
    private DungeonTeamMap getTeamMap(int id)
    {
        for (int i = 0; i < mTeamMapList.Count; i++)
        {
            if (mTeamMapList[i].mTeamBossCfg.id == id)
            {
                return mTeamMapList[i];
            }
        }
        return mTeamMapList[0];
    }

    /// <summary>
    /// 点击地图
    /// </summary>
    void ClickMapBT(DungeonTeamMap dtm)
    {
        // While the player is in a team, the clicked map is replaced by the team's dungeon map, so
        // the selection cannot leave that dungeon.
        if (ManagerTemplate<DungeonManager>.instance.nPlayerTeamMemberInfoList.Count > 0)
        {
            dtm = getTeamMap(ManagerTemplate<DungeonManager>.instance.nMyTeamInfo.team2_info.dungeon);
        }
        nSelectMask.transform.position = dtm.gameObject.transform.position;
        nSelectName.text = dtm.nMapName.text;
        mCurTeamBossCfg = dtm.mTeamBossCfg;
        // The reply arrives through the 13320 listener in MapTeamInfo.
        SentMessageTeam(dtm.mTeamBossCfg.id);
    }

    /// <summary>
    /// 显示进入组倒计时
    /// </summary>
    public void ShowBeginPlane()
    {
        StartCoroutine(PlayFun());
    }

    /// <summary>
    /// Timeline: one frame, then one second, then the plane appears and the label counts 9 down to
    /// 0, one second per step, about 11 seconds in all.
    /// </summary>
    IEnumerator PlayFun()
    {
        yield return 0;
        yield return new WaitForSeconds(1);
        nShowBeginPlane.SetActive(true);
        for (int i = 9; i >= 0; i--)
        {
            yield return new WaitForSeconds(1);
            // Checked after every wait, so hiding the plane elsewhere ends the loop at the next
            // tick.
            if (!nShowBeginPlane.gameObject.activeInHierarchy)
            {
                break;
            }
            TimeLeftSeconds.text = i.ToString();

        }
        if (nShowBeginPlane.gameObject.activeInHierarchy)
        {
            // If nobody hid the plane during the countdown, the player is confirmed automatically.
            ClickEvent("qr");
        }
    }


    void SentMessageTeam(int dungeonId)
    {
        NetProtocol.PlayerGetTeam2sReq tSend = new NetProtocol.PlayerGetTeam2sReq();
        tSend.dungeon = dungeonId;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(13320, tSend);
    }

    /// <summary>
    /// Picks the state from the data alone: 1 when the player has team members, -1 when there is no
    /// team list or it is empty, otherwise 0.
    /// </summary>
    void ShowPlane(int id)
    {
        id = 0;
     

        if (ManagerTemplate<DungeonManager>.instance.nPlayerTeamMemberInfoList.Count > 0)
        {
            id = 1;
        }
        else if (mPlayMapTeamInfo == null || mPlayMapTeamInfo.team2_infos.Length == 0)
        {
            id = -1;
        }
        
        nNoneTeamDec.gameObject.SetActive((id == -1));
        nNoneTeamDec2.gameObject.SetActive((id == -1));


        for (int i = 0; i < nShowPlanes.Count; i++)
        {
            // Sub-panels are indexed by state, so state -1 hides every one of them.
            nShowPlanes[i].SetActive((i == id));
        }


        if (id == 0)
        {
            CreateTempDp();
        }
        else if (id == 1)
        {
            CreateTeamInfo();
        }

        if (id == -1)
        {
            nClickBts[0].SetButtonLabel("快速加入", true);
            nClickBts[0].normalSprite = "GG_AN_021";
            nClickBts[0].gameObject.name = "jr";
            // With no teams to join, the first button keeps its label but is disabled.
            nClickBts[0].isEnabled = false;
            nClickBts[1].SetButtonLabel("创建队伍", true);
            nClickBts[1].gameObject.name = "cj";
        }
        else if (id == 0)
        {
            nClickBts[0].SetButtonLabel("快速加入", true);
            nClickBts[0].normalSprite = "GG_AN_021";
            nClickBts[0].gameObject.name = "jr";
            nClickBts[0].isEnabled = true;
            nClickBts[1].SetButtonLabel("创建队伍", true);
            nClickBts[1].gameObject.name = "cj";
        }
        else if (id == 1)
        {
            if (ManagerTemplate<DungeonManager>.instance.nMyTeamInfo.team_pos == 1)
            {
                // Leader auto-start: with nToggle on and at least 3 members, the start request
                // goes out as soon as the team view refreshes.
                if (nToggle.value && ManagerTemplate<DungeonManager>.instance.nPlayerTeamMemberInfoList.Count >= 3)
                {
                    ClickEvent("ks");
                }
                nClickBts[0].SetButtonLabel("开 始", true);
                nClickBts[0].normalSprite = "GG_AN_007";
                nClickBts[0].gameObject.name = "ks";
                // The start button is enabled only when getMemberInfoState(0, minPlayer) returns
                // 1.
                nClickBts[0].isEnabled = (ManagerTemplate<DungeonManager>.instance.getMemberInfoState(0, mCurTeamBossCfg.minPlayer) == 1);
            }
            else
            {
                // For non-leaders, team state 1 shows the confirm button, which is disabled once
                // the player's own member state is 2. Otherwise the button toggles between ready
                // (own state 0) and cancel ready.
                if (ManagerTemplate<DungeonManager>.instance.nMyTeamInfo.team2_info.state == 1)
                {
                    nClickBts[0].SetButtonLabel("确 认", true);
                    nClickBts[0].gameObject.name = "qr";
                    nClickBts[0].isEnabled = !(ManagerTemplate<DungeonManager>.instance.getMemberInfoState(PlayerManager.me.id, 0) == 2);
                }
                else if (ManagerTemplate<DungeonManager>.instance.getMemberInfoState(PlayerManager.me.id, 0) == 0)
                {
                    nClickBts[0].SetButtonLabel("准 备", true);
                    nClickBts[0].gameObject.name = "zb";
                    nClickBts[0].isEnabled = true;
                }
                else
                {
                    nClickBts[0].SetButtonLabel("取消准备", true);
                    nClickBts[0].gameObject.name = "qxzb";
                    nClickBts[0].isEnabled = true;
                }
                nClickBts[0].normalSprite = "GG_AN_021";
            }
            Debug.Log("bbbb");
            nClickBts[1].SetButtonLabel("退出队伍", true);
            nClickBts[1].gameObject.name = "tc";
        }
    }


    /// <summary>
    /// Always lays out 3 member slots, 260 units apart horizontally.
    /// </summary>
    void CreateTeamInfo()
    {
        Dictionary<long, NetProtocol.PlayerTeam2MemberInfo> tTeamslist = ManagerTemplate<DungeonManager>.instance.nPlayerTeamMemberInfoList;
        ManagerTemplate<UIManager>.instance.getCloneList<DungeonTeamInfo>(nTempDungeonTeamInfo, nTempDungeonTeamInfo.gameObject, new Vector3(260f, 0f, 0f), 3, 1, mTeamInfoList);
        nTempDungeonTeamInfo.gameObject.SetActive(false);

        // Members fill slots in the dictionary's key enumeration order; slots past the member
        // count get null.
        List<long> tInfoKey = new List<long>(tTeamslist.Keys);
        for (int i = 0; i < mTeamInfoList.Count; i++)
        {
            NetProtocol.PlayerTeam2MemberInfo tTMemberInfo = null;
            if (i < tInfoKey.Count)
            {
                tTMemberInfo = tTeamslist[tInfoKey[i]];
            }
            mTeamInfoList[i].gameObject.SetActive(true);
            mTeamInfoList[i].SetInfo(tTMemberInfo);
            mTeamInfoList[i].nCloneTalk = nCloneTalk;
        }
    }


    /// <summary>
    /// One map button per team boss table row, 318 units apart; each button's click is routed to
    /// ClickMapBT.
    /// </summary>
    void CreateMap()
    {
        Config.TeamBossDataTbl tTeamBossTable = ManagerTemplate<DungeonManager>.instance.nTeamBossTbl;
        ManagerTemplate<UIManager>.instance.getCloneList<DungeonTeamMap>(nTempDungeonTeamMap, nTempDungeonTeamMap.gameObject, new Vector3(318, 0, 0), tTeamBossTable.data.Count, 1, mTeamMapList);
        nTempDungeonTeamMap.gameObject.SetActive(false);

        for (int i = 0; i < mTeamMapList.Count; i++)
        {
            mTeamMapList[i].gameObject.SetActive(true);
            mTeamMapList[i].SetInfo(tTeamBossTable.data[i]);
            mTeamMapList[i].nClickEvent = ClickMapBT;
        }
    }

    void CreateTempDp()
    {
        // With no listed teams nothing is rebuilt, and ShowPlane has already hidden this sub-panel
        // for state -1.
        if (mPlayMapTeamInfo == null || mPlayMapTeamInfo.team2_infos.Length == 0)
        {
            return;
        }
        // One column of rows, 54 units apart, one row per listed team.
        ManagerTemplate<UIManager>.instance.getCloneList<DTeamDp>(nDTeamDp, nDTeamDp.gameObject, new Vector3(0, -54f, 0), 1, mPlayMapTeamInfo.team2_infos.Length, mTeamDpList);
        nDTeamDp.gameObject.SetActive(false);

        for (int i = 0; i < mTeamDpList.Count; i++)
        {
            if (i < mPlayMapTeamInfo.team2_infos.Length)
            {
                mTeamDpList[i].gameObject.SetActive(true);
                mTeamDpList[i].SetInfo(mPlayMapTeamInfo.team2_infos[i]);
            }
            else
            {
                // Rows left over from an earlier, longer list are hidden.
                mTeamDpList[i].gameObject.SetActive(false);
            }
        }
    }

    public void EnterCreateTeam()
    {
        ShowCreateTeam(false);
       
        NetProtocol.PlayerCreateTeam2Req tSend = new NetProtocol.PlayerCreateTeam2Req();
        int tLimitNum = 0;
        if (nToggleEx.value == false)
        {
            tLimitNum = 0;
            Debug.Log("0000000000000000");
        }
        else if ((nLimitVaule.value == null || nLimitVaule.value == string.Empty))
        {
            tLimitNum = 0;
        }
        else
        {
            // int.Parse throws on non-numeric text, which ends the method before the request is
            // sent.
            tLimitNum = int.Parse(nLimitVaule.value.ToString());
        }

        // Negative input is clamped: "-50" becomes 0, while "1200" is sent as 1200.
        if (tLimitNum <= 0)
        {
            tLimitNum = 0;
        }
        Debug.Log("0000000000000000" + tLimitNum);
        tSend.power = tLimitNum;
        tSend.dungeon = mCurTeamBossCfg.id;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(13312, tSend);
    }


    void ShowCreateTeam(bool isShow)
    {
        nCreatePlane.SetActive(isShow);
        // Opening resets both toggles and pre-fills the input with the selected dungeon's power
        // value.
        if (isShow)
        {
            nToggleEx.value = false;
            nToggle.value = true;
            if (mCurTeamBossCfg != null)
            {
                nLimitVaule.value = mCurTeamBossCfg.power.ToString();
            }
        }
    }

    /// <summary>
    /// keyName is the GameObject name ShowPlane gave the button, or a literal passed in by PlayFun
    /// and ShowPlane.
    /// </summary>
    void ClickEvent(string keyName)
    {
        if (keyName == "jr")
        {
            NetProtocol.PlayerTeam2RandomJoinReq tSend = new NetProtocol.PlayerTeam2RandomJoinReq();
            tSend.dungeon = mCurTeamBossCfg.id;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13313, tSend);
        }
        else if (keyName == "qr")
        {
            NetProtocol.PlayerTeam2ReadyReq tTeamInfoReq = new NetProtocol.PlayerTeam2ReadyReq();
            tTeamInfoReq.type = 2;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13321, tTeamInfoReq);
        }
        else if (keyName == "zb")
        {
            NetProtocol.PlayerTeam2ReadyReq tTeamInfoReq = new NetProtocol.PlayerTeam2ReadyReq();
            tTeamInfoReq.type = 1;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13321, tTeamInfoReq);
        }
        else if (keyName == "qxzb")
        {
            NetProtocol.PlayerTeam2ReadyReq tTeamInfoReq = new NetProtocol.PlayerTeam2ReadyReq();
            tTeamInfoReq.type = 0;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13321, tTeamInfoReq);
        }
        else if (keyName == "ks")
        {
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13322, null);
        }
        else if (keyName == "cj")
        {
            int tCurIndex = ManagerTemplate<DungeonManager>.instance.getTeamMapTime(mCurTeamBossCfg.id);
            // Blocks creation when the used count has reached the allowed times; for example,
            // times 3 with 3 used shows the tip and returns.
            if(mCurTeamBossCfg.times <= tCurIndex)
            {
                TipsManager.ShowTip("你的次数已满，无法创建");
                return;
            }
            if (mCurTeamBossCfg.minLevel > PlayerManager.me.lv)
            {
                TipsManager.ShowTip("你的等级没有达到,无法创建");
                return;
            }
            ShowCreateTeam(true);
        }
        else if (keyName == "tc")
        {
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13319, null);
        }
    }

    void OnClickBTOne(GameObject go)
    {
        ClickEvent(go.name);
    }

    void OnClickBTTwo(GameObject go)
    {
        ClickEvent(go.name);
    }

    void MapTeamInfo(params object[] args)
    {
        // The reply object is expected in args[1].
        mPlayMapTeamInfo = args[1] as NetProtocol.PlayerGetTeam2sResp;
        List<NetProtocol.Team2Info> FillList = new List<NetProtocol.Team2Info>();
        for (int i = 0; i < mPlayMapTeamInfo.team2_infos.Length; i++)
        {
            // Keeps teams in state 0 and any team with fewer than 3 members; a state-1 team with 3
            // members is dropped, while a state-1 team with 2 members is kept.
            if (mPlayMapTeamInfo.team2_infos[i].state == 0 || mPlayMapTeamInfo.team2_infos[i].member_count < 3)
            {
                FillList.Add(mPlayMapTeamInfo.team2_infos[i]);
            }
        }
        // Overwrites the reply's own array, so later reads of mPlayMapTeamInfo see only the kept
        // teams.
        mPlayMapTeamInfo.team2_infos = FillList.ToArray();
        ShowPlane(0);
    }

    public void MyTeamInfo()
    {
        ShowPlane(1);
    }

    /// <summary>
    /// Selects the dungeon first, which also requests its team list, then sends the join request
    /// only when the player's level meets that map's minLevel.
    /// </summary>
    public void AutoTeam(int dungeonId, int teamId)
    {
        DungeonTeamMap tTempTMap = getTeamMap(dungeonId);
        ClickMapBT(tTempTMap);
        // When in a team, ClickMapBT may select a different map, but the level check still uses
        // the map looked up here.
        if (PlayerManager.me.lv >= tTempTMap.mTeamBossCfg.minLevel)
        {
            NetProtocol.PlayerTeam2JoinReq tSend = new NetProtocol.PlayerTeam2JoinReq();
            tSend.team_id = teamId;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13311, tSend);
        }
        else
        {
           
            TipsManager.ShowTip(4435);
            return;
        }

    }


    void OnEnable()
    {
        nMyInstance = this;
        nShowBeginPlane.SetActive(false);
        PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13320, MapTeamInfo);

        Pool.GetComponent<UIEventListener>(nClickBts[0]).onClick = OnClickBTOne;
        Pool.GetComponent<UIEventListener>(nClickBts[1]).onClick = OnClickBTTwo;
        ShowCreateTeam(false);
        // CreateMap must run before the next line, which reads mTeamMapList[0].
        CreateMap();
        ClickMapBT(mTeamMapList[0]);
        // Shows a provisional state until the requested team list arrives.
        ShowPlane(-1);
    }

    void OnDisable()
    {
        PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13320, MapTeamInfo);
        mPlayMapTeamInfo = null;
        // Requests dungeon 0 after the listener is removed, so any reply is not handled by this
        // panel.
        SentMessageTeam(0);
    }
}
