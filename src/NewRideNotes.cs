/// <summary>
/// 坐骑界面通知
/// </summary>
public class NewRideNotes
{
    /// <summary>
    /// 打开坐骑界面
    /// </summary>

    public const string MOUNT_SHOW_PANEL = "NEW_MOUNT_SHOW_PANEL";

    /// <summary>
    /// Sent when the panel is enabled and makes the mediator request fresh mount info.
    /// </summary>
    public const string MOUNT_OPEN_PANEL = "NEW_MOUNT_OPEN_PANEL";
    /// <summary>
    /// 发送服务器坐骑信息请求
    /// </summary>
    public const string MOUNT_GET_INFO = "NEW_MOUNT_GET_INFO";


    /// <summary>
    /// 接受服务器坐骑信息请求
    /// </summary>
    public const string MOUNT_GET_INFO_COMP = "NEW_MOUNT_GET_INFO_COMP";


    /// <summary>
    /// 坐骑上下请求
    /// </summary>
    public const string MOUNT_UP_DOWN_WILL = "NEW_MOUNT_UP_DOWN_WILL";

    /// <summary>
    /// 坐骑上下请求
    /// </summary>
    public const string NEW_MOUNT_UP_DOWN_REAL = "NEW_MOUNT_UP_DOWN_REAL";

    /// <summary>
    /// 坐骑上下请求服务器返回
    /// </summary>
    public const string MOUNT_UP_DOWN_COMP = "NEW_MOUNT_UP_DOWN_COMP";

    //>------------------------↓修炼坐骑 
    /// <summary>
    /// 修炼
    /// </summary>
    public const string MOUNT_PRACTICE = "NEW_MOUNT_PRACTICE";
    /// <summary>
    /// 修炼
    /// </summary>
    public const string MOUNT_PRACTICE_COMP = "NEW_MOUNT_PRACTICE_COMP";
    /// <summary>
    /// 点击升级
    /// </summary>
    public const string MOUNT_CLICK_UP = "NEW_MOUNT_CLICK_UP";
    /// <summary>
    /// 修炼返回
    /// </summary>
    public const string MOUNT_CLICK_UP_COMP = "NEW_MOUNT_CLICK_UP_COMP";
    //>------------------------↑

    //>------------------------↓骑术界面 

    /// <summary>
    /// 查看骑术
    /// </summary>
    public const string MOUNT_SKILL_SENT = "MOUNT_SKILL_SENT";
    /// <summary>
    /// 学习骑术
    /// </summary>
    public const string MOUNT_SKILL_UP = "MOUNT_SKILL_UP";
    //>------------------------↑



}
