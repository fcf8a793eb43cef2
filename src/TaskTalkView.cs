/*
 * Shows the talk lines for the active task's first target one page at a time, then sends
 * TALK_FINISH to TaskCommand and closes when the last page is acknowledged. curIndex points one
 * past the line on screen. UpdateTaskInfo shows a line and advances curIndex, and both
 * RefreshButton and OnBtnClick look up that next index.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PureMVC.Patterns;

public class TaskTalkView : Panel
{
    public UILabel content;
    public UIButton btn;
    UILabel btnText;
    TaskInfo info;
    Taskcfg taskCfg;
    TaskTarget taskTarget;

    int curIndex = 1;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btn).onClick = OnBtnClick;
        // Requires a non-null ActiveTaskInfo when the panel opens.
        info = ManagerTemplate<TaskManager>.instance.ActiveTaskInfo;
        taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail(info.tid);
        taskTarget = taskCfg.target[0];
        btnText = btn.GetComponentInChildren<UILabel>();

        curIndex = 1;
        UpdateTaskInfo();
    }

    void UpdateTaskInfo()
    {
        UpdateContent();
        curIndex++;
        RefreshButton();
    }

    void RefreshButton()
    {
        TaskTalkData info = ManagerTemplate<TaskManager>.instance.GetTalkData(taskTarget.dest, curIndex);
        if (info == null)
        {
            btnText.text = "完  成[-]";
        }
        else
        {
            btnText.text = "下一步[-]";
        }
    }

    void UpdateContent()
    {
        TaskTalkData info = ManagerTemplate<TaskManager>.instance.GetTalkData(taskTarget.dest, curIndex);
        if (info == null)
        {
            DaltaVo.LogError("no talk data:" + taskTarget.dest + "," + curIndex, string.Empty);
            return;
        }
        // A '#' in the content becomes a line break.
        content.text = info.content.Replace("#", "\n");
    }

    void OnBtnClick(GameObject go)
    {
        TaskTalkData info = ManagerTemplate<TaskManager>.instance.GetTalkData(taskTarget.dest, curIndex);

        if (info != null)
        {
            UpdateTaskInfo();
        }else
        {
            Facade.Instance.SendNotification(TaskCommand.NAME, taskTarget, "TALK_FINISH");

            ClosePanel();
        }
    }

    void ClosePanel()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }
}
