/*
 * Registers the mount module's PureMVC parts and wires the training round trip. MountModule._Start
 * registers a proxy, mediator and command for the mount panel and another set for training, and
 * _Dispose removes the same six. A train click sends MountTrainCommand with type TRAIN_MOUNT, and
 * MountTrainProxy sends a MountSoulPracticeReq. The reply returns to the proxy as
 * TRAIN_MOUNT_BACK, and MountTrainMediator forwards it to TrainPageView, which routes each
 * UpdateType to MountInfoView.
 */
using Config;
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

#region 坐骑相关模块

public class MountCommand : SimpleCommand
{
    public static string NAME = "MountCommand";

    public override void Execute(INotification notification)
    {
        MountProxy proxy = (Facade.RetrieveProxy(MountProxy.NAME)) as MountProxy;
        switch (notification.Type)
        {
            default: break;
        }
    }
}

public class MountMediator : Mediator
{
    public static string NAME = "MountMediator";
    /// <summary>
    /// Looks the panel up on each access. Unity's bool test makes it null when the panel is
    /// missing, destroyed or not a MountViewPanel.
    /// </summary>
    private MountViewPanel _UI
    {
        get
        {
            MountViewPanel UI = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel") as MountViewPanel;
            if (UI)
                return UI;
            return null;
        }
    }
    public MountMediator(object data)
        : base(NAME)
    {

    }
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        List<string> notificationList = new List<string>();
        notificationList.Add("RARE_WEAR_SUIPI_COMP");
        
        return notificationList;
    }

    /// <summary>
    /// RARE_WEAR_SUIPI_COMP refreshes currency only when the panel is open, but it always sets the
    /// skill red point.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "RARE_WEAR_SUIPI_COMP":
                UpdateCurrency();
                break;
            default: break;
        }
    }
    private void UpdateCurrency()
    {
        if (_UI != null)
        {
            _UI.UpdateCurrency();
        }
        ManagerTemplate<MountManager>.instance.SetSkillRed(true);
    }
    public override void OnRegister()
    {

    }

    public override void OnRemove()
    {

    }
}

public class MountModule : BaseModule
{
    public MountModule()
        : base(null)
    {

    }

    protected override void _Start()
    {
        //MOUNT
        facade.RegisterProxy(new MountProxy());
        facade.RegisterMediator(new MountMediator(_data));
        facade.RegisterCommand(MountCommand.NAME, typeof(MountCommand));

        //MOUNTTRAIN
        facade.RegisterProxy(new MountTrainProxy());
        facade.RegisterMediator(new MountTrainMediator(_data));
        facade.RegisterCommand(MountTrainCommand.NAME, typeof(MountTrainCommand));

    }

    /// <summary>
    /// Removes by the same names registered in _Start, so a module can start again after disposal.
    /// </summary>
    protected override void _Dispose()
    {
        facade.RemoveProxy(MountProxy.NAME);
        facade.RemoveMediator(MountMediator.NAME);
        facade.RemoveCommand(MountCommand.NAME);

        //MOUNTTRAIN
        facade.RemoveProxy(MountTrainProxy.NAME);
        facade.RemoveMediator(MountTrainMediator.NAME);
        facade.RemoveCommand(MountTrainCommand.NAME);
    }
}

/// <summary>
/// TRAIN_MOUNT is used as a notification type for MountTrainCommand. The other two are notification
/// names that MountTrainMediator handles.
/// </summary>
public class MountNotes
{
    public const string TRAIN_MOUNT = "TRAIN_MOUNT";

    public const string TRAIN_MOUNT_BACK= "TRAIN_MOUNT_BACK";

    public const string TRAIN_MOUNT_VIEW_UPDATE = "TRAIN_MOUNT_VIEW_UPDATE";

    
}

public class MountProxy : Proxy
{
    public static string NAME = "MountProxy";

    public MountProxy()
        : base(NAME)
    {

    }

    public override void OnRegister()
    {

    }

}
#endregion




public class MountTrainCommand : SimpleCommand
{
    public static string NAME = "MountTrainCommand";

    /// <summary>
    /// Acts only on the TRAIN_MOUNT type, and the body must be the Tuple&lt;int, int, int&gt; built
    /// by MountInfoView.
    /// </summary>
    public override void Execute(INotification notification)
    {
        MountTrainProxy proxy = (Facade.RetrieveProxy(MountTrainProxy.NAME)) as MountTrainProxy;

        switch (notification.Type)
        {
            case MountNotes.TRAIN_MOUNT:
                proxy.TrainMount(notification.Body);
                break;
            default: break;
        }
    }
}

public class MountTrainMediator : Mediator
{
    public static string NAME = "MountTrainMediator";
    private TrainPageView _UI;

    private int lastUpdateMountId;       //记录上次点击的坐骑id

    public MountTrainMediator(object data) : base(NAME) {

    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationList = new List<string>();

        notificationList.Add(MountNotes.TRAIN_MOUNT_BACK);
        notificationList.Add(MountNotes.TRAIN_MOUNT_VIEW_UPDATE);
        return notificationList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MountNotes.TRAIN_MOUNT_BACK:
                UpdateTrainMountView(notification.Body as MountSoulPracticeResp);
                break;
            case MountNotes.TRAIN_MOUNT_VIEW_UPDATE:
                UpdateTrainMountView((int)notification.Body);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Loads the mount's data by config id and hands it to UpdateInfoData. The update is dropped
    /// when the panel isn't open.
    /// </summary>
    void UpdateTrainMountView(int mountCfgId)
    {
        MountSoulData data = ManagerTemplate<MountManager>.instance.getMountTrainSoulData(mountCfgId);
        if (MountPanel != null)
        {
            MountPanel.UpdatePart<TrainPageView>(TrainPageView.UpdateType.UpdateInfoData, data);
        }
    }

    void UpdateTrainMountView(MountSoulPracticeResp mountSoulPracticeResp)
    {

        if (MountPanel != null)
        {
            MountPanel.UpdatePart<TrainPageView>(TrainPageView.UpdateType.UpdateTrainData, mountSoulPracticeResp);
        }
    }

    /// <summary>
    /// Runs on player info and bag updates so the costs and affordability are recomputed; the event
    /// args are ignored.
    /// </summary>
    void UpdateTrainMaterial(params object[] args)
    {
        if (MountPanel != null)
        {
            MountPanel.UpdatePart<TrainPageView>(TrainPageView.UpdateType.UpdateMaterail);
        }
    }
    public override void OnRegister()
    {
        // Added in OnRegister and removed in OnRemove with the same handler, so listeners don't
        // outlive the mediator.
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdateTrainMaterial);
        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", UpdateTrainMaterial);
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", UpdateTrainMaterial);
        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", UpdateTrainMaterial);
    }

    /// <summary>
    /// Fetched fresh each time; the null checks above skip updates while the panel is closed.
    /// </summary>
    Panel MountPanel
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel");
        }
    }

}





public class MountTrainProxy : Proxy
{
    public static string NAME = "MountTrainProxy";

    public MountTrainProxy() : base(NAME)
    {

    }

    public override void OnRegister()
    {
        // The reply listener lives only while the proxy is registered.
        ProtocolManager.instance.AddProtocolListener(CommandCode.MOUNT_SOUL_PRACTICE_RESP, OnMountSoulPracticeBack);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.MOUNT_SOUL_PRACTICE_RESP, OnMountSoulPracticeBack);
    }

    void OnMountSoulPracticeBack(params object[] args)
    {
        MountSoulPracticeResp resp = args[1] as MountSoulPracticeResp;

        // The reply is forwarded before the mount soul red points are refreshed.
        SendNotification(MountNotes.TRAIN_MOUNT_BACK, resp);
        //更新英灵相关红点
        ManagerTemplate<MountManager>.instance.UpdateRedForMountSoul();

    }

    public void TrainMount(object data)
    {
        MountSoulPracticeReq req = new MountSoulPracticeReq();
        // The body is unpacked as (mount id, item id, type). Type is 0 for a single train and 1
        // for one-key, and is cast to byte.
        Tuple<int, int,int> triple = (Tuple<int, int,int>)data;
        req.mount_id = triple.Item1;
        //食物id
        req.item = triple.Item2;
        req.type = (byte)triple.Item3;
        ProtocolManager.instance.SendMessage(CommandCode.MOUNT_SOUL_PRACTICE_REQ, req);
    }

}



public class TrainPageView : UIViewBase,IViewDataUpdate
{
    public MountListView mountListView;
    public MountInfoView mountInfoView;
    public MountPropertyView mountPropertyView;

    public enum UpdateType
    {
        RefreshClick,
        UpdateTrainData,
        UpdateInfoData,
        UpdateMaterail
    }

    /// <summary>
    /// Marks the MOUNT_SOUL red point node as read when the page starts.
    /// </summary>
    void Start()
    {
        RedPointNode node = ManagerTemplate<RedPointManager>.instance.rootNode.getNode("MOUNT_SOUL");
        node.OnRead();
    }

    /// <summary>
    /// args[0] is an UpdateType cast through int, and args[1] carries that type's payload.
    /// RefreshClick and UpdateTrainData also refresh the red point of every listed mount.
    /// </summary>
    public bool UpdateData(params object[] args)
    {
        UpdateType type = (UpdateType)(int)args[0];
        switch (type)
        {
            case UpdateType.RefreshClick:           //点击坐骑列表 刷新
                {
                    mountInfoView.RefreshView(args[1] as Mountsoulcfg);
                    foreach (MountListItem item in mountListView.MountShowList)
                    {
                        ManagerTemplate<MountManager>.instance.UpdateRedForSoul(item.btnMount, item.curCfg);
                    }
                }
                break;
            case UpdateType.UpdateTrainData:            //培养结果 刷新
                {
                    mountInfoView.UpdateTrainData(args[1] as MountSoulPracticeResp);
                    foreach (MountListItem item in mountListView.MountShowList)
                    {
                        ManagerTemplate<MountManager>.instance.UpdateRedForSoul(item.btnMount, item.curCfg);
                    }

                }
                break;
            case UpdateType.UpdateInfoData:        //刷新某一坐骑
                mountInfoView.UpdateInfoData(args[1] as MountSoulData);
                break;
            case UpdateType.UpdateMaterail:
                mountInfoView.UpdateMaterial();
                break;
        }


        return true;
    }
}
