/// <summary>
/// Notification names; these strings must match the literals used in TaskCommand and TaskMediator
/// switches.
/// </summary>
public class TaskNotes
{
    /// <summary>
    /// 更新任务列表
    /// </summary>
    public const string UPDATE_TASK_LIST= "UPDATE_TASK_LIST";
    /// <summary>
    /// 任务被接取
    /// </summary>
    public const string ACCEPT_TASK = "ACCEPT_TASK";
    /// <summary>
    /// 任务奖励
    /// </summary>
    public const string REWARD_TASK = "REWARD_TASK";
    /// <summary>
    /// 显示任务面板
    /// </summary>
    public const string SHOW_TASK_PANEL = "SHOW_TASK_PANEL";
    /// <summary>
    /// 点击任务项
    /// </summary>
    public const string CLICK_TASK_ITEM = "CLICK_TASK_ITEM";
    /// <summary>
    /// 任务引导计划奖励
    /// </summary>
    public const string GUIDE_REWARD_TASK = "GUIDE_REWARD_TASK";
    /// <summary>
    /// 任务引导计划接取
    /// </summary>
    public const string GUIDE_ACCEPT_TASK = "GUIDE_ACCEPT_TASK";
    /// <summary>
    /// 继续任务
    /// </summary>
    public const string GUIDE_CONTINUE_TASK = "GUIDE_CONTINUE_TASK";
    /// <summary>
    /// 显示任务对话
    /// </summary>
    public const string SHOW_TASK_DIALOG = "SHOW_TASK_DIALOG";
    /// <summary>
    /// 对话完成
    /// </summary>
    public const string TALK_FINISH = "TALK_FINISH";
    /// <summary>
    /// 条件改变
    /// </summary>
    public const string UPDATE_SHOURTCUT_INFO = "UPDATE_SHOURTCUT_INFO";
    /// <summary>
    /// 远程激活任务
    /// </summary>
    public const string ACTIVE_SHOURTCUT_INFO = "ACTIVE_SHOURTCUT_INFO";
    /// <summary>
    /// 任务传送
    /// </summary>
    public const string SHOW_TASK_DIALOG_TRANSFER = "SHOW_TASK_DIALOG_TRANSFER";

    public const string UPDATE_VITALITY_INFO = "UPDATE_VITALITY_INFO";

    public const string SHOW_BY_BUFFCLICK = "SHOW_BY_BUFFCLICK";


    public const string HIDE_BY_BUFFCLICK = "HIDE_BY_BUFFCLICK";

    // 每日任务相关
    public const string SHOW_DAILY_PANEL = "SHOW_DAILY_TASK_PANEL";

    //更新每日任务面板
    public const string UPDATE_DAILY_PANEL = "UPDATE_DAILY_PANEL";

    public const string ONE_KEY_REWARD = "ONE_KEY_REWARD";


    /// <summary>
    /// 增加每日任务次数
    /// </summary>
    public const string ADD_DAILY_TASK_TIMES_REQ = "ADD_DAILY_TASK_TIMES_REQ";

    /// <summary>
    /// 请求一键完成所有任务
    /// </summary>
    public const string ONE_KEY_FINISH_REQ = "ONE_KEY_FINISH_REQ";

    /// <summary>
    /// 传送到任务目标
    /// </summary>
    public const string TASK_TRANSFER_REQ = "TASK_TRANSFER_REQ";

}
