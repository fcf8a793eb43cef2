/*
 * Dispatches wing requests to the wing proxy. It picks the proxy method from the notification's
 * Type string, and the notification name is WingCommand.NAME. The notification Body is forwarded
 * to the proxy unchanged, except for WING_ACTIVE_WING, which sends no argument.
 */
using System;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;

public class WingCommand : SimpleCommand
{
    // 请求激活翅膀
    public const string WING_ACTIVE_WING = "WING_ACTIVE_WING";

    /// <summary>
    /// 请求升级指定的翅膀
    /// </summary>
    public const string WING_UPGRADE = "WING_UPGRADE";

    // 请求新激活翅膀
    public const string WING_NEW_ACTIVE_WING = "WING_NEW_ACTIVE_WING";

    /// <summary>
    /// 请求新升级指定的翅膀
    /// </summary>
    public const string WING_NEW_REQ_UPGRADE = "WING_NEW_REQ_UPGRADE";

    /// <summary>
    /// 请求一键升级星级状态
    /// </summary>
    public const string WING_NEW_REQ_ONCEUP = "WING_NEW_REQ_ONCEUP";

    /// <summary>
    /// 请求切换装备
    /// </summary>
    public const string WING_NEW_REQ_WARE_WING = "WING_NEW_REQ_WARE_WING";

    public static string NAME = "WingCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        
        // The proxy is looked up again on every Execute. If no proxy is registered under
        // WingProxy.NAME, `as` yields null, and any case that matches then throws
        // NullReferenceException.
        WingProxy proxy = Facade.RetrieveProxy(WingProxy.NAME) as WingProxy;
        // The switch is on Type, not on the notification name. A Type that matches no constant
        // falls through and does nothing.
        switch (notification.Type)
        {
            case WING_ACTIVE_WING:
                proxy.ActiveWing();
                break;
            case WING_UPGRADE:
                proxy.UpgradeWing(notification.Body);
                break;
            case WING_NEW_ACTIVE_WING:
                proxy.ActiveWingNew(notification.Body);
                break;
            case WING_NEW_REQ_UPGRADE:
                proxy.ReqWingUpgradeNew(notification.Body);
                break;
            case WING_NEW_REQ_ONCEUP:
                proxy.ReqWingOnceUpNew(notification.Body);
                break;
            case WING_NEW_REQ_WARE_WING:
                proxy.ReqWingWareNew(notification.Body);
                break;
        }
    }
}
