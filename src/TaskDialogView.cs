/*
 * Dialog for TaskManager.ActiveTaskInfo showing its name, description, first target, rewards and a
 * status-dependent action button. _Init caches the task info, its config and first target once,
 * then fills every part through UpdateTaskInfo. The button reads the task status at click time:
 * accepted, unfinished and finished tasks send the matching TaskCommand request or start guidance,
 * and every path ends by closing the dialog.
 */
using Config;
using Common.Manager;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;
using System.Collections.Generic;


public class TaskDialogView : Panel
{
    public UILabel txtTaskContent;
    public UILabel txtTaskTitle;
    public UILabel txtTaskTarget;
    public UIButton btn;
    public PoolViewItem poolViewItem;

    UILabel btnText;
    NetProtocol.TaskInfo info;
    Taskcfg taskCfg;
    TaskTarget taskTarget;
    int curIndex;

    GameObject detail;

    static bool IsInit = false;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btn).onClick = OnBtnClick;

        // Requires an active task whose config holds at least one target.
        info = ManagerTemplate<TaskManager>.instance.ActiveTaskInfo;
        taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(info.tid);
        taskTarget = taskCfg.target[0];
        btnText = btn.GetComponentInChildren<UILabel>();
        UpdateTaskInfo();
    }

    void OnBtnClick(GameObject go)
    {
        // Any other status just closes the dialog.
        switch (info.status)
        { 
            case (byte)TaskStatus.accepted:
                OnAcceptClick();
                break;
            case (byte)TaskStatus.unFinished:
                OnContinueClick();
                break;
            case (byte)TaskStatus.finishi:
                OnAwardClick();
                break;
            default:
                Close();
                break;
        }
    }

    /// <summary>
    /// Marks the task active and starts path guidance to it before closing.
    /// </summary>
    void OnContinueClick()
    {
        EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
        EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "GUIDE_CONTINUE_TASK", info.id);
        ManagerTemplate<TaskManager>.instance.ActiveTaskID = info.id;
        EventManager.instance.DispatchEvent(EventManager.instance, "ACTIVE_SHOURTCUT_INFO", false);
        Close();
    }

    void OnAwardClick()
    {
        Facade.Instance.SendNotification(TaskCommand.NAME, info.id, "REWARD_TASK");
        Close();
    }

    void OnAcceptClick()
    {
        Facade.Instance.SendNotification(TaskCommand.NAME, info.id, "ACCEPT_TASK");
        Close();
    }

    void Close()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }

    void UpdateTaskInfo()
    {
        UpdateTaskName();
        UpdateTaskDesc();
        UpdateTaskTarget();
        UpdateAwardItems();
        RefreshButtons();
    }

    void RefreshButtons()
    {
        // The text comes from a key built from the status, e.g. status 1 reads task_btn_status1;
        // the trailing [-] closes an NGUI color tag.
        btnText.text = string.Empty + OTManager.Get("task_btn_status" + info.status) + "[-]";
    }

    void UpdateTaskName()
    {
        txtTaskTitle.text = taskCfg.name;
    }

    void UpdateAwardItems()
    {
        poolViewItem.Init();
        // Only the first reward entry of the config is shown.
        TaskReward reward = taskCfg.reward[0];
        List<TaskRewardDataCurrency> valueReward = reward.data.currency;
        // The sort runs on the config's own list, so the new order stays in the config for later
        // readers.
        valueReward.Sort((e,f) => 
        {
            // 因为有些区服改过配置，经验值在最后，这里特殊处理
            if (e.currency == "exp") { return -1; }  // e在f之前，负数
            if (f.currency == "exp") { return 1; }   // e在f之后，正数
            return 0;
        });
        valueReward.ForEach(e=>
            {
                TaskAwardItem taskAwardItem = poolViewItem.Add<TaskAwardItem>();
                taskAwardItem.SetData(e);
            }
        );
        // Goods that ItemManager does not accept as valid are skipped.
        reward.data.goods.ForEach(e =>
        {
            if (ManagerTemplate<ItemManager>.instance.IsValidGoods(e.gid) == false) return;
            TaskAwardItem taskAwardItem = poolViewItem.Add<TaskAwardItem>();
            taskAwardItem.SetData(e);
        });
        reward.data.guild.ForEach(e =>
        {
            TaskAwardItem taskAwardItem = poolViewItem.Add<TaskAwardItem>();
            taskAwardItem.SetData(e);

        });
        // Laid out once after currency, goods and guild items are added, in that order.
        poolViewItem.Reposition(false);
    }

    void UpdateTaskTarget()
    {
        txtTaskTarget.text = ManagerTemplate<TaskManager>.instance.GetTaskTargetInfo(taskTarget, info);

    }

    void UpdateTaskDesc()
    {
        txtTaskContent.text = taskCfg.desc;
    }
}
