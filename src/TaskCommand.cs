/*
 * Routes task requests to TaskProxy: the notification's Type picks the request method and Body
 * supplies its argument, and unknown types do nothing. Body must hold the exact boxed type that
 * each case unboxes, or the cast throws InvalidCastException. Accept and reward need a long, the
 * daily, one-key and transfer requests need an int, and talk needs a TaskTarget.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;


public class TaskCommand : SimpleCommand
{
    /// <summary>
    /// 定义一个名字
    /// </summary>
    public static string NAME = "TaskCommand";

    public override void Execute(INotification notification)
    {
        TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
        switch (notification.Type)
        {
            case "ACCEPT_TASK":
                taskProxy.AcceptTask((long)notification.Body); break;
            case "REWARD_TASK":
                taskProxy.RewardTask((long)notification.Body); break;
            case "TALK_FINISH":
                Config.TaskTarget tt = (Config.TaskTarget)notification.Body;
                taskProxy.TalkFinish(tt.id, tt.dest); break;
            case "ADD_DAILY_TASK_TIMES_REQ":
                taskProxy.AddDailyTaskTimes( (int)notification.Body); break;
            case "ONE_KEY_FINISH_REQ":
                taskProxy.OneKeyFinish((int)notification.Body); break;
            case "TASK_TRANSFER_REQ":
                taskProxy.TaskTransfer((int) notification.Body); break;
        }


    }



}
