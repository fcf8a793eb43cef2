/*
 * Drives the arena panels by turning facade notifications and manager events into calls on
 * whichever arena panel is currently open. The panels are looked up fresh each time, so every
 * handler checks for null first. A challenge runs in order: ARENA_START_CHALLENGE stores the
 * target and sends a fight request through ArenaCommand. A win or lose notification then records
 * fightResult and starts the turn-based fight. Finally TURN_BASED_FIGHT_OVER reads fightResult and
 * the stored target to show the result page and its rewards. Manager events registered in
 * OnRegister refresh the rank page, the chance counter and the opponent snapshots.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using PrireLin.Managers;

public class ArenaMediator : Mediator  
{
    public static string NAME = "ArenaMediator";  

    /// <summary>
    /// Compared by reference, so a repeated notification carrying the same object sends no second
    /// request until the fight ends and clears it.
    /// </summary>
    private NetProtocol.PlayerAllInfo tempTargetInfo = null; 
    private NetProtocol.ClashFightList tempFightInfo = null; 

    /// <summary>
    /// Stays 0 until the first win or lose notification; at fight over, a value other than 1 or 2
    /// shows no result page.
    /// </summary>
    private int fightResult = 0;//1为赢，2为输
    private ArenaScene _scene;
    /// <summary>
    /// Its rank selects the win or lose reward config when the fight ends.
    /// </summary>
    private NetProtocol.ClashFightList curFightTargetInfo = null;


    /// <summary>
    /// Null while the arena panel is not open, which is why each handler tests it before touching
    /// the view.
    /// </summary>
    private ArenaView _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Arena/ArenaPanel") as ArenaView;
            
        }
    }
    /// <summary>
    /// The same lookup for the reward panel, also null when that panel is closed.
    /// </summary>
    private ArenaRewardPanel _rewardUI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Arena/ArenaRewardPanel") as ArenaRewardPanel;

        }
    }

    //构造函数
    public ArenaMediator(object data): base(NAME)
    {
        
    }
    //返回所监听的消息常量列表
    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();  
        list.Add("ARENA_REF_PANEL");
        list.Add("ARENA_REF_REWARD_PANEL");
        list.Add("ARENA_START_CHALLENGE");
        list.Add("ARENA_WIN_CHALLENGE");
        list.Add("ARENA_LOSE_CHALLENGE");
        list.Add("ARENA_SKIP_CHALLENGE");
        list.Add("ARENA_GET_CHALLENGE_REWARD");
        list.Add("ARENA_NEED_BUY_VIP");
        list.Add("ARENA_NEED_BUY_CHANCE");
        list.Add("ARENA_NEED_UP_VIP");
        list.Add("ARENA_RANK_REWARD_TIME_UPDATE");
        list.Add("GET_MAX_RANK_AWARD_BACK");
        return list;
    }
    //处理消息  
    public override void HandleNotification(INotification notification) 
    {  

        // Each case casts the body to its own type, so a notification must carry the type its case
        // expects or the cast throws.
        switch (notification.Name)
        {
            case "ARENA_REF_PANEL":
                OnRefPanel();
                break;
            case "ARENA_REF_REWARD_PANEL":
                OnRefRewardPanel();
                break;
            case "ARENA_START_CHALLENGE":
                curFightTargetInfo = (NetProtocol.ClashFightList)notification.Body;
                OnStartChallengeRank(curFightTargetInfo);
                break;
            case "ARENA_WIN_CHALLENGE":
                OnWinChallenge((NetProtocol.PlayerAllInfo)notification.Body);
                break;
            case "ARENA_LOSE_CHALLENGE":
                OnLoseChallenge((NetProtocol.PlayerAllInfo)notification.Body);
                break;
            case "ARENA_SKIP_CHALLENGE":
                OnSkipChallenge();
                break;
            case "ARENA_GET_CHALLENGE_REWARD":
                OnGetChallengeReward();
                break;
            case "ARENA_NEED_BUY_VIP":
                OnNeedBuyVIP();
                break;
            case "ARENA_NEED_BUY_CHANCE":
                OnNeedBuyChance();
                break;
            case "ARENA_NEED_UP_VIP":
                OnNeedUpVIP();
                break;
            case "ARENA_RANK_REWARD_TIME_UPDATE":
                OnRankRewardTimeUpdate((int)notification.Body);
                break;
            case "GET_MAX_RANK_AWARD_BACK": 
                OnGetMaxRankRewardBack((NetProtocol.ClashMaxRankRewardResp)notification.Body);
                break ;
        }
    }

   /// <summary>
   /// Opens the history-top panel and passes the server reply to its HistoryTopView.
   /// </summary>
   private void OnGetMaxRankRewardBack(NetProtocol.ClashMaxRankRewardResp clashMaxRankRewardResp)
    {
       GameObject go= ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Arena/HistoryTopPanel", false, string.Empty, 0, null, 100);
       go.GetComponent<HistoryTopView>().SetData(clashMaxRankRewardResp);
    }
    /// <summary>
    /// Updates whichever of the two panels is open: the rank page's reward hint, and the reward
    /// list refilled from the current reward config.
    /// </summary>
    private void OnRankRewardTimeUpdate(int t)
    {
        if (_UI != null)
        {
            _UI.pageRank.UpdateGetRankHint();
        }
        if (_rewardUI != null)
        {
            _rewardUI.rewardlist.Fill(ArenaManager.instance.ArenaRewardCfgList);
        }
    }
    /// <summary>
    /// This and the next two handlers only forward to a rank-page prompt, and only when the arena
    /// panel is open.
    /// </summary>
    private void OnNeedBuyVIP()
    {
        if (_UI != null)
        {
            _UI.pageRank.ShowBuyVip();
        }
    }
    private void OnNeedBuyChance()
    {
        if (_UI != null)
        {
            _UI.pageRank.ShowBuyChance();
        }
    }
    private void OnNeedUpVIP()
    {
        if (_UI != null)
        {
            _UI.pageRank.ShowUpVip();
        }
    }

    /// <summary>
    /// Clears the turn-based fight view and switches back to the refreshed rank page, then asks the
    /// proxy for the history top award.
    /// </summary>
    private void OnGetChallengeReward()
    {
        if (_UI != null)
        {
            _UI.pagePVP.turnBaseCon.Reset();
            RefPanelData();
            SendNotification(ArenaCommand.NAME, null, "GET_HISTORY_TOP_AWARD");

        }
    }

    /// <summary>
    /// Only issues the info request; the panel is refilled later by RefPanelData when
    /// ARENA_GET_FULL_CLASH_INFO fires.
    /// </summary>
    private void OnRefPanel()
    {
        if (_UI != null)
        {
            ArenaManager.instance.ReqArenaInfo();
            
        }
    }

    private void OnRefRewardPanel()
    {
        if (_rewardUI != null)
        {
            // Build sizes the list to the config count; OnRankRewardTimeUpdate later calls Fill on
            // the same list with the same config list.
            int needCount = ArenaManager.instance.ArenaRewardCfgList.Count;
            _rewardUI.rewardlist.Build(needCount);
        }
    }
    
    /// <summary>
    /// Switches from the PVP page to the rank page and redraws rank and snapshots from
    /// ArenaManager's cached data. It then asks for detailed opponent info, which
    /// _OnGetFightTargetInfo applies when ARENA_GET_FIGHT_TARGET_INFO fires.
    /// </summary>
    private void RefPanelData()
    {
        if (_UI != null)
        {
            _UI.btnClose.gameObject.SetActive(true);
            _UI.pageRank.gameObject.SetActive(true);
            _UI.pagePVP.gameObject.SetActive(false);

            _UI.pageRank.UpdatePageRank(ArenaManager.instance.ArenaInfo);
            _UI.pageRank.UpdateTargetSnapshot(ArenaManager.instance.ArenaFightList);
            ArenaManager.instance.FetchFightTargetInfo();

        }
    }

    private void OnStartChallenge(NetProtocol.PlayerAllInfo playerinfo)
    {
        if (_UI != null&&tempTargetInfo!=playerinfo)
        {
            tempTargetInfo = playerinfo;
            //显示出回合战斗面板
            _UI.StartPVP();

          

            //发出请求战斗的消息
            NetProtocol.ImageFightInitReq frr = new NetProtocol.ImageFightInitReq();
            frr.type = 1;
            frr.defenseid = tempTargetInfo.id;
            SendNotification(ArenaCommand.NAME, frr, "ARENA_REQ_CHALLENGE");
        }
    }


    private void OnStartChallengeRank(NetProtocol.ClashFightList fightinfo)
    {
        // The reference check blocks a second request for the same list entry until
        // OnTurnBaseFightOver clears tempFightInfo.
        if (_UI != null && tempFightInfo != fightinfo)
        {
            //显示出回合战斗面板
            _UI.StartPVP();
            tempFightInfo = fightinfo;

            
            //发出请求战斗的消息
            NetProtocol.ImageFightInitReq frr = new NetProtocol.ImageFightInitReq();
            frr.type = 1;
            // The opponent is identified by its rank; ArenaCommand routes this request to
            // ArenaProxy.OnReqChallenge.
            frr.defenseid = tempFightInfo.rank;
            SendNotification(ArenaCommand.NAME, frr, "ARENA_REQ_CHALLENGE");
        }
    }



    /// <summary>
    /// Records a win, and plays the fight only if the PVP page is showing and fight data arrived;
    /// StartFight differs from the lose case only in its second argument.
    /// </summary>
    private void OnWinChallenge(NetProtocol.PlayerAllInfo info)
    {
        if (_UI != null)
        {
            fightResult = 1;
            if (_UI.pagePVP.gameObject.activeInHierarchy && info != null)
            {
                _UI.pagePVP.turnBaseCon.StartFight(info, false, false,string.Empty);
            }


        }
    }

    /// <summary>
    /// Mirrors OnWinChallenge, recording 2 and passing true as StartFight's second argument.
    /// </summary>
    private void OnLoseChallenge(NetProtocol.PlayerAllInfo info)
    {
        if (_UI != null)
        {
            fightResult = 2;
            if (_UI.pagePVP.gameObject.activeInHierarchy && info != null)
            {
                _UI.pagePVP.turnBaseCon.StartFight(info, true, false,string.Empty);
            }
        }
    }

    private void OnSkipChallenge()
    {
        if (_UI != null)
        {
            _UI.SkipPVP();
        }
    }
    //注册自己还感兴趣的事件
    public override void OnRegister()
    {
        // Each listener here has a matching removal in OnRemove with the same source, name and
        // handler; the two lists must stay in step so every handler is detached.
        EventManager.instance.AddEventListener(ArenaManager.instance, "ARENA_GET_FIGHT_TARGET_INFO",_OnGetFightTargetInfo);
        EventManager.instance.AddEventListener(EventManager.instance, "TURN_BASED_FIGHT_OVER",OnTurnBaseFightOver);
        EventManager.instance.AddEventListener(ArenaManager.instance, "ARENA_CHALLENGE_CHANCE_UPDATE", _OnArenaChallengeChanceUpdate);
        EventManager.instance.AddEventListener(ArenaManager.instance, "ARENA_GET_FULL_CLASH_INFO", _OnGetFullClashInfo);
        EventManager.instance.AddEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
    }

    //清理自己注册的事件
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ArenaManager.instance, "ARENA_GET_FIGHT_TARGET_INFO", _OnGetFightTargetInfo);
        EventManager.instance.RemoveEventListener(EventManager.instance, "TURN_BASED_FIGHT_OVER", OnTurnBaseFightOver);
        EventManager.instance.RemoveEventListener(ArenaManager.instance, "ARENA_CHALLENGE_CHANCE_UPDATE", _OnArenaChallengeChanceUpdate);
        EventManager.instance.RemoveEventListener(ArenaManager.instance, "ARENA_GET_FULL_CLASH_INFO", _OnGetFullClashInfo);
        EventManager.instance.RemoveEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);

    }

    void _OnPlayerInfoUpdate(params object[] args)
    {
        if (_UI != null && _UI.pageRank!=null)
        {
            _UI.pageRank.UpdatePlayerInfo();
        }
    }

    void _OnGetFullClashInfo(params object[] args)
    {
        if (_UI != null)
        {
            RefPanelData();
        }
    }
   
    void _OnArenaChallengeChanceUpdate(params object[] args)
    {
        if (_UI != null && _UI.pageRank.txtChance != null)
        {
            // The [00ff00] prefix is an NGUI color tag that shows the remaining count in green.
            _UI.pageRank.txtChance.text = "[00ff00]" + ArenaManager.instance.ArenaInfo.remain_count;
        }
    }

    void _OnGetFightTargetInfo(params object[] args)
    {
        if (_UI != null)
        {
            // For each visible snapshot with base info, a linear search finds the record whose id
            // equals its player_id; snapshots with no match keep their current display.
            foreach (var aps in _UI.pageRank.playerSnapshotlist)
            {
                if (aps != null && aps.gameObject.activeInHierarchy && aps.BaseFightInfo!=null)
                {
                    int index=ArenaManager.instance.FightTargetInfoList.FindIndex(e =>
                        {
                            return e.id == aps.BaseFightInfo.player_id;
                        });
                    if (index != -1)
                    {
                        aps.UpdatePlayerSnapshot(ArenaManager.instance.FightTargetInfoList[index]);

                    }
                    
                }
            }
            
            
        }
    }

    private void OnTurnBaseFightOver(params object[] args)
    {
        // Does nothing unless the PVP page is still visible.
        if (_UI != null && _UI.pagePVP.gameObject.activeInHierarchy)
        {
            // Clears tempTargetInfo and tempFightInfo so the same target can be challenged again.
            tempTargetInfo = null;
            tempFightInfo = null;
            if (fightResult == 1)
            {
                _UI.pagePVP.SubPageWin.gameObject.SetActive(true);
                // The rank-up text uses ArenaInfo.rank as cached at this moment.
                _UI.pagePVP.txtRankup.text = OTManager.instance.GetOT("ARENA_CHALLENGE_RESULT_RANKUP", new string[] { ArenaManager.instance.ArenaInfo.rank.ToString() });
                List<InvGameItem> rewardlist = new List<InvGameItem>();
                // Rewards come from the challenge config for the opponent's rank; with no config
                // the grid is not filled and keeps its previous contents.
                Config.ClashChallengeReward ccr=ManagerTemplate<NewActivityManager>.instance.ClashChallengeReward(curFightTargetInfo.rank);
                    if(ccr!=null)
                    {
                        List<Config.ClashChallengeTypeNumIsBind> resplist = new List<Config.ClashChallengeTypeNumIsBind>(ccr.win);
                        foreach (Config.ClashChallengeTypeNumIsBind b in resplist)
                        {
                            // The cast to short wraps any num above 32767 in the default unchecked
                            // context.
                            InvGameItem GI = new InvGameItem(b.type, 0, (short)b.num);
                            rewardlist.Add(GI);
                        }
                        _UI.pagePVP.gridWin.FillRewardList(rewardlist);                   
                    }
            }
            else if(fightResult == 2)
            {
                // Follows the same steps as the win branch, using the lose page, the config's lose
                // list and the lose grid.
                _UI.pagePVP.SubPageLose.gameObject.SetActive(true);
                List<InvGameItem> rewardlist = new List<InvGameItem>();
                Config.ClashChallengeReward ccr = ManagerTemplate<NewActivityManager>.instance.ClashChallengeReward(curFightTargetInfo.rank);
                if (ccr != null)
                {
                    List<Config.ClashChallengeTypeNumIsBind> resplist = new List<Config.ClashChallengeTypeNumIsBind>(ccr.lose);
                    foreach (Config.ClashChallengeTypeNumIsBind b in resplist)
                    {
                        InvGameItem GI = new InvGameItem(b.type, 0, (short)b.num);
                        rewardlist.Add(GI);
                    }
                    _UI.pagePVP.gridLose.FillRewardList(rewardlist);  
                }
                
            }
        }
    }
}
