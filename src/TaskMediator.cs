/*
 * Turns task notifications into UI actions: it opens, toggles and refreshes the task and
 * daily-task panels, routes task dialogs, and shows one-key reward amounts as floating tips.
 * HandleNotification dispatches each name listed by ListNotificationInterests to a private
 * handler. Reward tips go through a shared queue that QueueRender drains one entry per DelayRun. A
 * confirmed transfer goes back out through TaskCommand. The daily red point is refreshed after the
 * task panel is shown and whenever RewardManager raises VITALITY_SHOW_RED.
 */
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;


public class TaskMediator : Mediator
{
    /// <summary>
    /// 定义一个名字
    /// </summary>
    public static string NAME = "TaskMediator";

    public TaskMediator(object data)
        : base(NAME)
    {
    }

    /// <summary>
    /// One pending reward tip: type 0 formats with the experience label, and any other type formats
    /// with the bound-coin label.
    /// </summary>
    private class ValueData
    {
        public int type;
        public int value;

        public ValueData()
        {

        }
        public string Output()
        {
            switch (type)
            {
                case 0:
                    return "[b][F8B500]经验:" + value;
            }


            return "[b][F8B500]绑定金币:" + value;
        }

    }

    /// <summary>
    /// Looked up again on each access rather than cached, and null when the UI manager returns
    /// nothing of type NewTask, so callers check it before use.
    /// </summary>
    private NewTask _UI
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel") as NewTask;
        }
    }


    private DailyTaskView _DailyTaskView
    {
        get
        {
            return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/DailyTaskPanel") as DailyTaskView;
        }
    }



    public override IList<string> ListNotificationInterests()
    {
        List<string> str = new List<string>();
        str.Add("SHOW_TASK_PANEL");
        str.Add("SHOW_TASK_DIALOG");
        str.Add("SHOW_TASK_DIALOG_TRANSFER");
        str.Add("CLICK_TASK_ITEM");

        str.Add("SHOW_DAILY_TASK_PANEL");
        str.Add("UPDATE_DAILY_PANEL");

        str.Add("ONE_KEY_REWARD");



        return str;
    }

    /// <summary>
    /// Holds reward tips waiting to be shown. It is created on the first one-key reward and kept
    /// between rewards.
    /// </summary>
    private Queue<ValueData> queue;
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_TASK_PANEL":
                OnShowPanel((string)notification.Body); break;
            case "SHOW_TASK_DIALOG":
                OnShowDialogPanel((TaskInfo)notification.Body); break;
            case "SHOW_TASK_DIALOG_TRANSFER":
                OnShowDialogPanel((TaskInfo)notification.Body, true); break;
            // Listed as an interest but handled as a no-op.
            case "CLICK_TASK_ITEM":
                break;
            case "SHOW_DAILY_TASK_PANEL":
                OnShowDailyTaskPanel(); break;
            case "UPDATE_DAILY_PANEL":
                OnUpdateDailyTaskPanel(); break;
            case "ONE_KEY_REWARD":
                OnOneKeyReward((TaskOneKeyRewardResp)notification.Body); break;

        }
    }

    private void OnOneKeyReward(TaskOneKeyRewardResp taskOneKeyRewardResp)
    {
        if(queue == null)
        {
            queue = new Queue<ValueData>();
        }
        ValueData valueData = null;
        // Zero amounts add no tip: all_exp 500 with all_bind_coin 0 queues only the experience
        // tip.
        if (taskOneKeyRewardResp.all_exp != 0)
        {
            valueData = new ValueData();
            valueData.type = 0;
            valueData.value = taskOneKeyRewardResp.all_exp;
            queue.Enqueue(valueData);
 
        }

        if (taskOneKeyRewardResp.all_bind_coin != 0)
        {
            valueData = new ValueData();
            valueData.type = 1;
            valueData.value = taskOneKeyRewardResp.all_bind_coin;
            queue.Enqueue(valueData);
        }
        QueueRender();
    }

    private void QueueRender()
    {
        // Each call shows the head of the queue and registers a DelayRun. Its callback unregisters
        // itself and calls QueueRender again, so tips appear one after another and the chain stops
        // here once the queue is empty.
        if(queue.Count == 0)
        {
            return;
        }

        GameObject go = Pool.Get("UI/Prefab/Common/ValueTips", Scene.Instance.uiLayer);
        ValueData valueData = queue.Dequeue();
        string shown = valueData.Output();

        go.GetComponent<ValueTips>().SetData(shown);

        DelayRun speed = new DelayRun(1, time => {
            QueueRender();
            PrireLin.ZALMERIOBaseEngine.RemoveTickObject(time);
        });
        PrireLin.ZALMERIOBaseEngine.AddTickObject(speed);

    }

    /// <summary>
    /// 更新每日任務面板
    /// </summary>
    private void OnUpdateDailyTaskPanel()
    {
        if (_DailyTaskView) _DailyTaskView.UpdatePanel();
    }

    /// <summary>
    /// 显示每日任務面板
    /// </summary>
    private void OnShowDailyTaskPanel()
    {
        // Acts as a toggle: an open daily panel is closed, and a closed one is opened.
        if (_DailyTaskView)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Task/DailyTaskPanel");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Task/DailyTaskPanel");
        }
        
    }

    /// <summary>
    /// NPC相关任务窗口
    /// </summary>
    private void OnShowDialogPanel(TaskInfo taskInfo, bool isTransferConfirm = false)
    {

        if (taskInfo == null)
            return;

        // A transfer the player has confirmed (the dialog's continue to a target on another map)
        // takes the hero to the task's place.
        if (isTransferConfirm)
        {
            // Goes back out as a TaskCommand notification whose type selects
            // TaskProxy.TaskTransfer. The id is cast to int because TaskCommand unboxes Body as
            // int for this type.
            SendNotification(TaskCommand.NAME, (int)taskInfo.id, "TASK_TRANSFER_REQ");
            return;
        }

        Config.Taskcfg taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfo.tid);

        // Only the first configured target decides which panel opens, so the task config needs at
        // least one target.
        Config.TaskTarget taskTargets = taskCfg.target[0];

        // Target type 2 with status 1 opens the talk panel, and every other combination opens the
        // general dialog panel. Both branches store the task id as ActiveTaskID before showing.
        if (taskTargets.type == 2 && taskInfo.status == 1)
        {
            ManagerTemplate<TaskManager>.instance.ActiveTaskID = taskInfo.id;
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Task/TaskTalkPanel"); 
        }
        else
        {
            ManagerTemplate<TaskManager>.instance.ActiveTaskID = taskInfo.id;
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Task/TaskDialogPanel");
        }
    }

    /// <summary>
    /// The last non-empty part passed to OnShowPanel. It is never set to empty, so an empty request
    /// never matches it and always shows a closed panel.
    /// </summary>
    private string lastShowPart;
    /// <summary>
    /// 打开关闭窗口命令
    /// </summary>
    /// <param name="p"></param>
    private void OnShowPanel(string p)
    {
        if (p == null) p = string.Empty;

        // Example with the panel open on part "A": OnShowPanel("A") shows nothing new,
        // OnShowPanel("B") reshows it with "B", and OnShowPanel(null) closes it.
        if (p == string.Empty && ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel") != null)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Task/NewTaskPanel");
        }else
        {
            if (p != lastShowPart || ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel") == null)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Task/NewTaskPanel", true, p);
            }

            if(p != string.Empty)
                lastShowPart = p;

        }
        _ShineDaily();
    }
    /// <summary>
    /// 红点 每日任务
    /// </summary>
    private void _ShineDaily(params object[] args)
    {
        // Shows the daily red point while RewardManager reports a positive DailyTaskReds, and does
        // nothing when the task panel isn't open. The params signature lets it serve as an
        // EventListener.
        if(_UI != null)
        {
            if (ManagerTemplate<RewardManager>.instance.DailyTaskReds > 0)
            {
                _UI.nShine.gameObject.SetActive(true);
            }
            else
            {
                _UI.nShine.gameObject.SetActive(false);
            }
        }
    }


    public override void OnRegister()
    {
        // Both listeners added here are removed in OnRemove with the same source and event name
        // pairs.
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_TASK_LIST", new PrireLin.Managers.EventListener(OnUpdateTaskList));
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<RewardManager>.instance, "VITALITY_SHOW_RED", new PrireLin.Managers.EventListener(_ShineDaily));
    }

    public override void OnRemove()
    {
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_TASK_LIST", new PrireLin.Managers.EventListener(OnUpdateTaskList));
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<RewardManager>.instance, "VITALITY_SHOW_RED", new PrireLin.Managers.EventListener(_ShineDaily));
    }

    private void OnUpdateTaskList(params object[] args)
    {
    }
}
