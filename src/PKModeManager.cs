/*
 * Holds the player's list of PK modes and the number of the selected one. The hero-info event
 * triggers a list request. A first-list reply replaces the list and takes CurrentMode from the
 * selected entry. Later changed replies are applied only after a first list has arrived; they copy
 * states onto stored entries and ask the UI to refresh the icon. A mode-change reply sets
 * CurrentMode directly.
 */
using NetProtocol;
using Config;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Patterns;
using RiseCore;
using PrireLin;

public class PKModeManager : ManagerTemplate<PKModeManager>
{
    public enum PKMode
    {
        NONE = 0,
        PEACE = 1,//和平模式
        TEAM = 2,//队伍模式
        GUILD = 3,//家族模式
        GANDE = 4,//善恶模式
        
        ALL = 10,
        LASTNOTUSE = 11
    }
    /// <summary>
    /// Mode number as sent by the server; the default 0 equals PKMode.NONE.
    /// </summary>
    public byte CurrentMode;
    /// <summary>
    /// Changed replies are ignored until a first full list has arrived.
    /// </summary>
    private bool isReceivePKModeList = false;

    public List<PlayerModes> pkmodeList = new List<PlayerModes>();

    protected override void OnInit()
    {
        //请求pkmode列表
        EventManager.instance.AddEventListener(EventManager.instance,EventManager.EVENT_GET_HERO_INFO, ReqPKModeList);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolType.CMD_PLAYER_GETMODE, _OnGetPKModeList);
        ProtocolManager.instance.AddProtocolListener((int)ProtocolType.CMD_PLAYER_CHANGEMODE, _OnPKModeChange);
    }
    protected override void OnDispose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance,EventManager.EVENT_GET_HERO_INFO, ReqPKModeList);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolType.CMD_PLAYER_GETMODE, _OnGetPKModeList);
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolType.CMD_PLAYER_CHANGEMODE, _OnPKModeChange);
    }

    void ReqPKModeList(params object[] args)
    {
        ProtocolManager.instance.SendMessage((int)ProtocolType.CMD_PLAYER_GETMODE);
    }


    void _OnGetPKModeList(params object[] args)
    {
        // args[0] is the error code; any reply with an error changes nothing.
        if ((int)args[0] != (int)ErrorType.PROTOCAL_ERROR_NO)
            return;
        PlayerModeListResp pmlReq = args[1] as PlayerModeListResp;
        if (pmlReq.result == (int)ResultType.RESULT_GET_FIRST)
        {
            isReceivePKModeList = true;
            pkmodeList = new List<PlayerModes>();
            foreach (PlayerModes pmod in pmlReq.modes)
            {
                pkmodeList.Add(pmod);
                // If several entries are marked selected, the last one wins.
                if (pmod.state == (int)eItemSelectState.selected)
                {
                    //当前安全模式
                    CurrentMode = pmod.no;
                }
            }
        }
        else if (pmlReq.result == (int)ResultType.RESULT_GET_CHANGED)
        {
            if (isReceivePKModeList)
            {
                foreach (PlayerModes pmod in pmlReq.modes)
                {
                    if (pmod.state == (int)eItemSelectState.selected)
                    {
                        //当前安全模式
                        CurrentMode = pmod.no;
                    }
                    // States are copied onto the stored entries by mode number.
                    GetPKModebyNO(pmod.no).state = pmod.state;
                }
                Facade.Instance.SendNotification(PKModeMediator.NOTIFY_REFLESH_ICON);
            }


        }
    }

    void _OnPKModeChange(params object[] args)
    {
        if ((int)args[0] != (int)ErrorType.PROTOCAL_ERROR_NO)
            return;
        PlayerChangeModeResp pcmResp = args[1] as PlayerChangeModeResp;
        // Only CurrentMode changes here; the stored entries' states are left untouched.
        CurrentMode = pcmResp.new_mode;
    }

    public PlayerModes GetPKModebyNO(byte no)
    {
        // Returns the first entry with this number, or null.
        return pkmodeList.Find(delegate(PlayerModes pmode)
        {
            return pmode.no == no;
        });
    }

}
