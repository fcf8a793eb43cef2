/*
 * Sends camp war requests to the server and handles three replies. Each public sender sends one
 * message with no body. OnRegister runs when CampWarModule registers the proxy and adds handlers
 * for messages 18000, 18004 and 18001, and OnRemove removes the same three. A reply is acted on
 * only when its first argument is 0: apply replies show a tip and report CAMPWAR_APPLY_DONE,
 * notices may open the camp war panel, and flag replies may close the flag panel.
 */
using SmartFoxClientAPI;
using PureMVC.Interfaces;
using NetProtocol;
using com.game.manager;
using com.game.module.core;
using PureMVC.Patterns;
using com.game.module.test;

using PrireLin.Managers;
public class CampWarProxy : Proxy
{
    public CampWarProxy()
        : base(NAME)
    {
    }
    #region .public func

    public static string NAME = "CampWarProxy";
    public void ApplyCampWar()
    {
        ProtocolManager.instance.SendMessage(18000, null);
    }

    public void EnterCampWar()
    {
        ProtocolManager.instance.SendMessage(18002, null);
    }
    public void EnterMainCity()
    {
        ProtocolManager.instance.SendMessage(12510, null);
    }


    public void SentCampWar()
    {
    }

    public void RobFlag()
    {
        ProtocolManager.instance.SendMessage(18001, null);
    }

    #endregion

    #region . override func

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(18000, OnGetCampBattleInvoteResp);
        ProtocolManager.instance.AddProtocolListener(18004, OnGetCampBattleNotice);
        ProtocolManager.instance.AddProtocolListener(18001, OnGetStriverFlagResp);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(18000, OnGetCampBattleInvoteResp);
        ProtocolManager.instance.RemoveProtocolListener(18004, OnGetCampBattleNotice);
  
        ProtocolManager.instance.RemoveProtocolListener(18001, OnGetStriverFlagResp);
    }
    #endregion

    #region .recive func
    /// <summary>
    /// Statuses 1 and 3–6 map to tip keys, and any other status shows no tip. CAMPWAR_APPLY_DONE is
    /// sent for every status, which makes the mediator close the camp war panel.
    /// </summary>
    void OnGetCampBattleInvoteResp(params object[] args)
    {
            if ((int)args[0] == 0)
            {
                CampBattleInvoteFightResp _resp = args[1] as CampBattleInvoteFightResp;
                switch (_resp.status)
                {
                    case 1:
                        TipsManager.ShowOTTip("CAMPWAR_APPLY_SUCCESS");           
                        break;
                    case 3:
                        TipsManager.ShowOTTip("CAMPWAR_APPLY_FAIL_NO_ITEM");
                        break;
                    case 4:
                        TipsManager.ShowOTTip("CAMPWAR_APPLY_FAIL_REPEAT");
                        break;
                    case 5:
                        TipsManager.ShowOTTip("CAMPWAR_APPLY_FAIL_IS_DEFENCE");
                        break;
                    case 6:
                        TipsManager.ShowOTTip("CAMPWAR_APPLY_FAIL_NOT_GUILD_OWNER");
                        break;
                }
                this.SendNotification(CampWarNotes.CAMPWAR_APPLY_DONE);
            }
    }
    /// <summary>
    /// The panel opens only when all of these hold: the first argument is 0, the current scene type
    /// is not 4, the newbie guide is not showing, and the player's level is at least 40.
    /// </summary>
    void OnGetCampBattleNotice(params object[] args)
    {
        if ((int)args[0] == 0&&MapSceneManager.instance.getCurMapInfo().sceneType!=4&&
            ManagerTemplate< NewbieGuideManager>.instance.nIsShow==false&&PlayerManager.me.lv>=40)
            {
                UIManager.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarPanel", true, "1", 0, null, 100);  
            }
    }
    /// <summary>
    /// Only status 1 closes the flag panel; any other status leaves it open.
    /// </summary>
    void OnGetStriverFlagResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            CampBattleStriverFlagResp _resp = args[1] as CampBattleStriverFlagResp;
            if (_resp.status == 1)
            {
                UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarFlagPanel");
            }
        }
    }
    #endregion


}
