/*
 * One row of the task list: SetInfo fills the type sprite, name, icon and target text from the
 * task config, up to three reward slots and the action buttons for the task status. Both buttons
 * run the same coroutine, which after two frames makes the task active, starts guidance to it and
 * then either requests the reward or shows the task panel, depending on the config's delivery way.
 * Awake caches the button label, so SetInfo relies on Awake having run. Handlers are rebound on
 * every SetInfo, so a reused row acts on its latest task.
 */
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskItemInfo : MonoBehaviour
{
    public UISprite taskType;
    public UISprite taskIcon;
    public UILabel taskName;
    public UILabel taskTarget;
    public UIButton taskButton;
    public UIButton taskFinsiBt;
    public GameObject tipsPlace;
    public TaskAwardItem nTempTaskAwardItem;

    UILabel taskButtonLabel;

    List<TaskAwardItem> mTaskAwardItemList = new List<TaskAwardItem>();

    void Awake() 
    {
        // Read by InitButton on every SetInfo.
        taskButtonLabel = taskButton.GetComponentInChildren<UILabel>();
    }


    public void SetInfo(NetProtocol.TaskInfo taskInfo)
    {
        // Type 1 gets its own sprite; every other type shares one.
        switch (taskInfo.type)
        {
            case 1:
            {
                taskType.spriteName = "RW_TB_3";
                }
                break;
            default:
            {
                taskType.spriteName = "RW_TB_1";
                }
                break;
        }
        
        Taskcfg taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(taskInfo.tid);
        taskName.text = taskCfg.name;
        ManagerTemplate<AniResManager>.instance.SetFunctionIcon(taskIcon, taskCfg.taskIcon);

        // Only the first target of the config is described.
        TaskTarget taskTargetCfg = taskCfg.target[0];
        taskTarget.text = ManagerTemplate<TaskManager>.instance.GetTaskTargetInfo(taskTargetCfg, taskInfo);
        InitAwardList(taskCfg);
        InitButton(taskInfo);
    }

    void InitButton(NetProtocol.TaskInfo taskInfo)
    {
        // Reset first because status 4 disables the button and rows are reused.
        taskButton.isEnabled = true;
        switch (taskInfo.status)
        {
            case 0:
                {
                    taskFinsiBt.gameObject.SetActive(false);
                    taskButton.gameObject.SetActive(true);
                    taskButtonLabel.text = "接受任务";
                    break;
                }
            case 1:
                {
                    taskFinsiBt.gameObject.SetActive(false);
                    taskButton.gameObject.SetActive(true);

                    // The label key is built from the first target type, e.g. type 2 reads
                    // task_tareget_btn2.
                    taskButtonLabel.text = OTManager.Get("task_tareget_btn" + taskInfo.target[0].type);
                    break;
                }
            // A finished task swaps in the separate finish button.
            case 2:
                {
                    taskButtonLabel.text = "领取奖励";
                    taskFinsiBt.gameObject.SetActive(true);
                    taskButton.gameObject.SetActive(false);
                    break;
                }
            case 4:
                {
                    taskFinsiBt.gameObject.SetActive(false);
                    taskButton.gameObject.SetActive(true);
                    taskButton.isEnabled = false;
                    Taskcfg cfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(taskInfo.tid);
                    TaskCond cond = cfg.accessCond[0];
                    // A level condition shows the required level, e.g. condVal1 30 gives (30级可接);
                    // int.Parse throws if the value is not a whole number.
                    if (cond.condKey == "lv")
                    {
                        int lv = int.Parse(cond.condVal1);
                        taskButtonLabel.text = "(" + lv + "级可接)";
                    }
                    else
                    {
                        taskButtonLabel.text = "不可接";
                    }
                    break;
                }
            default:
                {
                    taskFinsiBt.gameObject.SetActive(false);
                    taskButton.gameObject.SetActive(true);
                    // Unknown statuses keep the button shown and only log the status.
                    DaltaVo.Log(taskInfo.status, string.Empty);
                    break;
                }
        }
        // Both buttons send USER_INPUT and clear the fight target before starting the same
        // coroutine.
        Pool.GetComponent<UIEventListener>(taskFinsiBt).onClick = (e) =>
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
            ManagerTemplate<FightManager>.instance.cleanCurTarget();
            StartCoroutine(playFun(taskInfo));
        };
        Pool.GetComponent<UIEventListener>(taskButton).onClick = (e) =>
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
            ManagerTemplate<FightManager>.instance.cleanCurTarget();
            StartCoroutine(playFun(taskInfo));
        };
    }
    IEnumerator playFun(NetProtocol.TaskInfo task) 
    {
        // Two frames pass before any task action runs.
        yield return 0;
        yield return 0;
        ManagerTemplate<TaskManager>.instance.RemoveTaskDelay();
        Taskcfg cfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(task.tid);
        ManagerTemplate<TaskManager>.instance.ActiveTaskID = task.id;
        ManagerTemplate<TaskManager>.instance.GuideToTask(task, false);
        // Tasks delivered through a panel request the reward directly; the rest open the task
        // panel.
        if (cfg.deliveryWay == "panel")
        {
            Facade.Instance.SendNotification(TaskCommand.NAME, task.id, "REWARD_TASK");
        }
        else
        {
            Facade.Instance.SendNotification("SHOW_TASK_PANEL");
        }
    }

    void InitAwardList(Taskcfg taskCfg)
    {
        // Counts filled slots; at most three are used.
        int next = 0;

        TaskReward reward = taskCfg.reward[0];
        List<TaskRewardDataCurrency> valueReward = reward.data.currency;



        // The indexing below assumes the list holds at least three clones.
        ManagerTemplate<UIManager>.instance.getCloneList<TaskAwardItem>(nTempTaskAwardItem, nTempTaskAwardItem.gameObject, new Vector3(150, 0, 0), 3, 1, mTaskAwardItemList);

        // Slots fill in the order currency, valid goods, then guild; once three are used, return
        // only skips the current element, e.g. two currencies and three goods fill slots 0 and 1
        // with currencies and slot 2 with the first good.
        valueReward.ForEach(e =>
        {
            if (next >= 3) { return; }
            var taskAwardItem = mTaskAwardItemList[next];
            // Prefix and flags are set before SetData because Show reads them.
            taskAwardItem.NumberPrefix = "×";
            taskAwardItem.tipsPos = tipsPlace;
            taskAwardItem.IsShowName = false;
            taskAwardItem.SetData(e);

            next++;
        }
        );

        reward.data.goods.ForEach(e =>
        {
            if (next >= 3) { return; }
            if (ManagerTemplate<ItemManager>.instance.IsValidGoods(e.gid) == false) return;
            var taskAwardItem = mTaskAwardItemList[next];
            taskAwardItem.NumberPrefix = "×";
            taskAwardItem.tipsPos = tipsPlace;
            taskAwardItem.IsShowName = false;
            taskAwardItem.SetData(e);

            next++;
        }
        );

        reward.data.guild.ForEach(e =>
        {
            if (next >= 3) { return; }
            var taskAwardItem = mTaskAwardItemList[next];
            taskAwardItem.NumberPrefix = "×";
            taskAwardItem.tipsPos = tipsPlace;
            taskAwardItem.IsShowName = false;
            taskAwardItem.SetData(e);

            next++;
        }
        );

        // Slots past those filled are hidden, since SetData made every filled one visible.
        for (int i = 0; i < mTaskAwardItemList.Count; i++)
        {
            mTaskAwardItemList[i].gameObject.SetActive(i < next);
        }
    }
}
