/*
 * A mediator that connects mount notifications to NewRidePanel. It looks the panel up on every
 * use, so updates are skipped while the panel is closed. Opening the panel sends an info request
 * through NewRideCommand. The response is cached in info and shown, and ride/dismount results are
 * passed on to the panel. While the mediator is registered, player-info and backpack events
 * refresh the panel's coin display.
 */
using System.Collections;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

using PrireLin.Managers;





public class NewRideMediator : Mediator
{
    private NetProtocol.MountGetResp info;
    /// <summary>
    /// The panel is found again on each access. The property is null when MountPanel is not open or
    /// has no NewRidePanel child.
    /// </summary>
    private NewRidePanel _UI
    {
        get
        {
            MountViewPanel ride = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel") as MountViewPanel;
            if(ride)
            {
                return ride.GetComponentInChildren<NewRidePanel>();
            }
            else
            {
                return null;
            }
        }
    }
    public static string NAME = "NewRideMediator";
    public NewRideMediator(object DataManager)
        : base(NAME)
    {

    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {

        List<string> arr = new List<string>();
        arr.Add(NewRideNotes.MOUNT_SHOW_PANEL);
        arr.Add(NewRideNotes.MOUNT_GET_INFO_COMP);
        arr.Add(NewRideNotes.MOUNT_UP_DOWN_COMP);
        arr.Add(NewRideNotes.MOUNT_PRACTICE_COMP);
        arr.Add(NewRideNotes.MOUNT_OPEN_PANEL);

        return arr;
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case NewRideNotes.MOUNT_SHOW_PANEL:
                showRidePanel();
                break;
            case NewRideNotes.MOUNT_OPEN_PANEL:
                SendInfo();
                break;
            case NewRideNotes.MOUNT_GET_INFO_COMP:
                infoRide((NetProtocol.MountGetResp)notification.Body);
                break;
            case NewRideNotes.MOUNT_UP_DOWN_COMP:
                updownRide((NetProtocol.MountUpDownResp)notification.Body);
                break;
        }
    }
    /// <summary>
    /// Listeners are added on register and removed on remove using the same targets and handler, so
    /// the two lists must stay in step.
    /// </summary>
    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdateCoins, false);
        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", UpdateCoins, false);
    }
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdateCoins);
        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", UpdateCoins);
    }
    private void UpdateCoins(params object[] args)
    {
        if (_UI != null)
        {
            _UI._RefreshCoin();
        }
    }

    private  void SendInfo()
    {
        NetProtocol.MountGetReq re = new NetProtocol.MountGetReq();
        // The request carries the player's own id. It is sent under the command name with
        // MOUNT_GET_INFO as the Type, and NewRideCommand dispatches on that Type.
        re.id = PlayerManager.me.id;
        this.SendNotification(NewRideCommand.NAME, re, NewRideNotes.MOUNT_GET_INFO);
    }

    private   void showRidePanel()
    {
        // After showing the panel, the cached response is pushed to it if one exists. Otherwise
        // the panel is filled when MOUNT_GET_INFO_COMP arrives.
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mount/MountPanel",true,"0");


        if (_UI != null && info != null)
        {
            _UI.ShowInfo(info);
        }
      
    }

    private void infoRide(NetProtocol.MountGetResp rep)
    {
        // The response is cached even when the panel is closed, so showRidePanel can display it
        // later.
        info = rep;
        if (_UI != null)
        {
            _UI.ShowInfo(rep);
        }
    }
    private  void updownRide(NetProtocol.MountUpDownResp rep)
    {
       if (_UI != null)
        {
            _UI.UpDown(rep);
        }
    }

}
