/*
 * Sends task requests to the server and turns some server replies into notifications. OnRegister
 * subscribes five response handlers by protocol id, and OnRemove unsubscribes the same five. Each
 * handler reads the decoded response from args[1]. After a successful daily-count purchase or
 * finish-all reply, a one-shot UPDATE_TASK_LIST listener waits for the task list to change and
 * then sends UPDATE_DAILY_PANEL, which TaskMediator turns into a daily panel refresh. TaskCommand
 * calls the internal request methods, and each one fills one request message and sends it under
 * its request id.
 */
using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;
using PrireLin;

public class TaskProxy : Proxy
{
    /// <summary>
    /// 定义一个名字
    /// </summary>
    public static string NAME = "TaskProxy";
    public TaskProxy() : base(NAME)
    {
    }

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener((int)NetProId.TASK_ACESS_SERVER, OnAcceptTask);
        ProtocolManager.instance.AddProtocolListener((int)NetProId.TASK_REWARD_SERVER, OnRewardTask);

        ProtocolManager.instance.AddProtocolListener((int)NetProId.TASK_VIP_BUY_DAY_COUNT_SERVER, OnVipBuyDayCount);
        ProtocolManager.instance.AddProtocolListener((int)NetProId.TASK_VIP_FINISH_ALL_TASK_SERVER, OnVipFinishAllTask);

        ProtocolManager.instance.AddProtocolListener((int)NetProId.TASK_ONE_KEY_REWARD_SERVER, OnTaskOneKeyReward);

    }
    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)NetProId.TASK_ACESS_SERVER, OnAcceptTask);
        ProtocolManager.instance.RemoveProtocolListener((int)NetProId.TASK_REWARD_SERVER, OnRewardTask);

        ProtocolManager.instance.RemoveProtocolListener((int)NetProId.TASK_VIP_BUY_DAY_COUNT_SERVER, OnVipBuyDayCount);

        ProtocolManager.instance.RemoveProtocolListener((int)NetProId.TASK_VIP_FINISH_ALL_TASK_SERVER, OnVipFinishAllTask);

        ProtocolManager.instance.RemoveProtocolListener((int)NetProId.TASK_ONE_KEY_REWARD_SERVER, OnTaskOneKeyReward);

    }

    private void OnTaskOneKeyReward(params object[] args)
    {
        // The response is forwarded unchanged as the ONE_KEY_REWARD body, which TaskMediator
        // queues as reward tips. An args[1] of another type becomes null through the as cast.
        NetProtocol.TaskOneKeyRewardResp taskOneKeyRewardResp = args[1] as NetProtocol.TaskOneKeyRewardResp;
        SendNotification(TaskNotes.ONE_KEY_REWARD, taskOneKeyRewardResp);
    }

    private void OnVipFinishAllTask(params object[] args)
    {
        NetProtocol.TaskVipFinishAllTaskResp taskVipFinishAllTaskResp = args[1] as NetProtocol.TaskVipFinishAllTaskResp;

        // Result 0 counts as success. The panel refresh is deferred until the next
        // UPDATE_TASK_LIST rather than sent here.
        if (taskVipFinishAllTaskResp.result == 0)
        {
            EventManager.instance.AddEventListener(EventManager.instance, "UPDATE_TASK_LIST", OnUpdateTaskList);
        }
    }

    private void OnUpdateTaskList(params object[] args)
    {
        // Removes itself first, so each successful reply triggers exactly one refresh.
        EventManager.instance.RemoveEventListener(EventManager.instance, "UPDATE_TASK_LIST", OnUpdateTaskList);
        SendNotification(TaskNotes.UPDATE_DAILY_PANEL);
    }

    private void OnVipBuyDayCount(params object[] args)
    {
        NetProtocol.TaskVipBuyDayCountResp taskVipBuyDayCountResp = args[1] as NetProtocol.TaskVipBuyDayCountResp;

        // Uses the same deferred refresh as the finish-all reply, and additionally shows a tip.
        if(taskVipBuyDayCountResp.result == 0)
        {
            EventManager.instance.AddEventListener(EventManager.instance, "UPDATE_TASK_LIST", OnUpdateTaskList);
            TipsManager.ShowTip(3132); // 购买成功

        }
    }

    private void OnRewardTask(params object[] args)
    {
        NetProtocol.TaskRewardResp taskRewardResp = args[1] as NetProtocol.TaskRewardResp;
        if (taskRewardResp.result == 0)
        {

        }
    }

    private void OnAcceptTask(params object[] args)
    {
        NetProtocol.TaskAcessResp taskAccessResp = args[1] as NetProtocol.TaskAcessResp;
        if (taskAccessResp.result == 0)
        {

        }
    }

    /// <summary>
    /// p is the task id, which TaskCommand supplies unboxed as a long.
    /// </summary>
    internal void AcceptTask(long p)
    {
        NetProtocol.TaskAcessReq taskAccessReq = new NetProtocol.TaskAcessReq();
        taskAccessReq.task_id = p;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_ACESS_REQ, taskAccessReq);
    }

    internal void RewardTask(long p)
    {
        NetProtocol.TaskRewardReq taskRewardReq = new NetProtocol.TaskRewardReq();
        taskRewardReq.task_id = p;
        taskRewardReq.draw_type = 0;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_REWARD_REQ, taskRewardReq);
    }

    internal void TalkFinish(int npcID, int talkID)
    {

        NetProtocol.TaskTalkReq taskReq = new NetProtocol.TaskTalkReq();
        // npcID fills id and talkID fills index; TaskCommand passes a TaskTarget's id and dest
        // here.
        taskReq.id = npcID;
        taskReq.index = talkID;
        taskReq.type = 1;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_DIALOG_FINISH_REQ, taskReq);
    }
    internal void AddDailyTaskTimes(int count)
    {
        NetProtocol.TaskVipBuyDayCountReq taskVipBuyDayCountReq = new NetProtocol.TaskVipBuyDayCountReq();
        taskVipBuyDayCountReq.count = count;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_VIP_BUY_DAY_COUNT_REQ, taskVipBuyDayCountReq);
    }
    internal void OneKeyFinish(int awardTimes)
    {
        NetProtocol.TaskVipFinishAllTaskReq taskVipFinishAllTaskReq = new NetProtocol.TaskVipFinishAllTaskReq();
        // The explicit byte cast keeps only the low eight bits, so 256 would be sent as 0.
        taskVipFinishAllTaskReq.mulriple = (byte) awardTimes;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_VIP_FINISH_ALL_TASK_REQ, taskVipFinishAllTaskReq);
    }

    internal void TaskTransfer(int p)
    {
        NetProtocol.TaskTargetTransferReq taskTargetTransferReq = new NetProtocol.TaskTargetTransferReq();
        taskTargetTransferReq.task_id = p;
        ProtocolManager.instance.SendMessage((int)NetProId.TASK_TARGET_TRANSFER_REQ, taskTargetTransferReq);
    }
}
