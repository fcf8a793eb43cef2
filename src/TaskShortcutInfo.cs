/*
 * Drives the quest shortcut widget, which has a main-task line and one side line that shows either
 * the guild task or the daily liveness task, as chosen by btnTaskSwitch. Clicks and refreshes all
 * go through ShowTaskInfo. It clears the extra click action, refreshes the side line the toggle
 * selects, then refreshes the main line. The side-line updaters may flip the toggle themselves,
 * which re-enters through OnClickedSwitch. Travel to a task is scheduled by DelayGuildToTask,
 * which holds at most one pending DelayRun and reads the target task only when that run fires.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PureMVC.Patterns;
using PrireLin;
using PrireLin.Managers;

public class TaskShortcutInfo : MonoBehaviour
{
    public UILabel txtTaskInfo;
    public UILabel txtDetailTaskInfo;
    public UILabel txtRollTaskInfo;
    public UILabel txtDetailRollTaskInfo;
    public UIButton btnTaskIcon;
    public UIButton btnMainTaskInfo;
    public UIButton btnRollTaskInfo;
    public UILabel txtRollTaskTitle;
    public UIToggle btnTaskSwitch;
    public UIButton btnHideShow;
    public GameObject TipEffect;

    /// <summary>
    /// Set on clicks and cleared by UpdateMainTaskInfo whenever the main task's id or status
    /// differs from lastTaskInfo.
    /// </summary>
    bool isPressed = false;

    /// <summary>
    /// Main task seen on the previous UpdateMainTaskInfo call, kept only to detect a change of id
    /// or status.
    /// </summary>
    TaskInfo lastTaskInfo;

    /// <summary>
    /// Id last shown on the side line. Both the guild and daily updaters write it, so after a tab
    /// switch it holds the other mode's id. The daily code uses it only when a reward entry for
    /// that id exists and its status is not 2.
    /// </summary>
    long showedRollTaskId = 0;

    /// <summary>
    /// When set, a main-line click runs this instead of travelling. Every ShowTaskInfo clears it,
    /// and only the status-4 branch of UpdateMainTaskInfo sets it again.
    /// </summary>
    System.Action taskInfoExClick;

    bool IsHaveTip;
    bool IsHide;

    /// <summary>
    /// Lets the first OnClickedSwitch call pick the starting tab once.
    /// </summary>
    bool isInited = false;

    /// <summary>
    /// Written by each ShowTaskInfo and read only when the delayed travel fires, so it carries the
    /// value from the latest refresh rather than from the moment of the click.
    /// </summary>
    bool _isTriggerDelay = true;

	// Use this for initialization
	void Start ()
    {
        EventDelegate.Add(btnTaskSwitch.onChange,OnClickedSwitch);
        // The main button appends its handler with +=, while the other buttons below replace
        // theirs.
        Pool.GetComponent<UIEventListener>(btnMainTaskInfo).onClick += (GameObject e) =>
        {
            isPressed = true;
            TaskInfoClick(e);
        };
        Pool.GetComponent<UIEventListener>(btnTaskIcon).onClick = (GameObject e) =>
        {
            Facade.Instance.SendNotification("SHOW_TASK_PANEL", "0");
        };
        Pool.GetComponent<UIEventListener>(btnRollTaskInfo).onClick = (GameObject e) =>
        {
            // Toggle off means guild mode and toggle on means daily mode, the same split
            // ShowTaskInfo uses.
            if (!btnTaskSwitch.value)
            {
                OnClickedRollTask();
            }
            else
            {
                OnClickedDailyTask();
            }
        };

        Pool.GetComponent<UIEventListener>(btnHideShow).onClick = _hideOrShow;
        // Polls the tip effect every 0.5 s, starting 0.5 s after Start.
        InvokeRepeating("CheckShowTaskTip", 0.5f, 0.5f);

        // Hands TaskInfoClick to TaskManager so the manager can trigger the same travel path.
        ManagerTemplate<TaskManager>.instance.nBtEvent = TaskInfoClick;

        // The false is boxed into the params array and read back by the (bool)args[0] cast.
        ActiveShowTaskInfo(false);
    }

    public void HideOrShow(bool isShow)
    {
        // _hideOrShow flips the state unconditionally, so it is called only when isShow differs
        // from IsHide.
        if (isShow == IsHide)
        {
            return;
        }
        _hideOrShow(gameObject);
    }

    void _hideOrShow(GameObject go)
    {
        //slide anim
        if (!IsHide)
        {
            IsHide = true;
            // Plays the widget's UIPlayTween forward to slide it away and turns the arrow 180
            // degrees; the else branch reverses both.
            GetComponent<UIPlayTween>().Play(true);
            btnHideShow.tweenTarget.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            IsHide = false;
            GetComponent<UIPlayTween>().Play(false);
            btnHideShow.tweenTarget.transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        // The tip effect is hidden while the widget is collapsed; CheckShowTaskTip applies the
        // same rule on its next tick.
        TipEffect.SetActive(!IsHide);

    }

    void OnClickedSwitch()
    {
        // Only on the first change, forces the guild tab when no daily liveness task remains and
        // the guild task is playable. The NGUI toggle raises onChange again if the value changes,
        // re-entering here with isInited already true.
        if (!isInited)
        {
            isInited = true;
            if (ManagerTemplate<RewardManager>.instance.getMinLivenessTaskInfo() == null && ManagerTemplate<TaskManager>.instance.isCanPlayTaskBangHuiInfo())
            {
                btnTaskSwitch.value = false;
            }
        }

        txtRollTaskTitle.text = btnTaskSwitch.value ? "【日】" : "【伐】";
        
        // isByClicked true stops the updaters from flipping the toggle. Without it, each updater
        // could switch to the other tab when its own task is done, bouncing between the two tabs.
        ShowTaskInfo(false, true);
    }

    void OnClickedDailyTask()
    {

        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(11))
        {
            return;
        }

        LivenessData mLivenessData = null;

        PlayerLivenessRewardInfo mLivenessRewardInfo;

        // Prefers the liveness task the side line showed last, provided its reward entry exists
        // and is not in status 2. Otherwise it falls back to getMinLivenessTaskInfo.
        if (showedRollTaskId > 0 && ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo((int)showedRollTaskId) != null)
        {
            mLivenessRewardInfo = ManagerTemplate<RewardManager>.instance.getLivenessRewardInfo((int)showedRollTaskId);
            if (mLivenessRewardInfo != null && mLivenessRewardInfo.status != 2)
            {
                mLivenessData = ManagerTemplate<RewardManager>.instance.GetLivenessData((byte)showedRollTaskId);
            }
        }

        if (mLivenessData == null)
        {
            mLivenessData = ManagerTemplate<RewardManager>.instance.getMinLivenessTaskInfo();
        }

        if (null == mLivenessData)
        {
            return;
        }

        var tmpTaskInfo = ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo(mLivenessData.id);

        // When src equals dest, the task panel opens on tab "1". Otherwise the task's special UI
        // panel opens with its function name.
        if (tmpTaskInfo.src == tmpTaskInfo.dest)
        {
            Facade.Instance.SendNotification("SHOW_TASK_PANEL", "1");
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel(mLivenessData.specialUi.uiName, true, mLivenessData.specialUi.funName);
        }
    }

    void OnClickedRollTask()
    {
        // Same gates as UpdateGuildTaskInfo, but they return silently; the only exception is
        // having no guild, which opens the guild host panel.
        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(77))
        {
            return;
        }

        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(32))
        {
            return;
        }

        if (ManagerTemplate<GuildManager>.instance.guildInfo == null || ManagerTemplate<GuildManager>.instance.guildInfo.id <= 0)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildHostPanel", true);
            return;
        }
        
        if (!ManagerTemplate<TaskManager>.instance.isCanPlayTaskBangHuiInfo())
        {
            return;
        }

        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo() == null)
        {
            return;
        }

        // Stops movement, announces user input and drops the fight target before travelling, as
        // the user-click path of TaskInfoClick does.
        ManagerTemplate<PlayerManager>.instance.CancelMove();
        EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
        ManagerTemplate<FightManager>.instance.cleanCurTarget();
        // Status 1 travels to the guild task. Any other status opens the task panel on tab "2".
        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().status == 1)
        {
            isPressed = true;
            RollTaskInfoClick(this.gameObject);
        }
        else
        {
            Facade.Instance.SendNotification("SHOW_TASK_PANEL", "2");
        }
    }

    void RollTaskInfoClick(GameObject e)
    {
        // The getter re-reads getBangHuiTaskInfo when the delayed run fires, not now.
        var tmpGetTaskInfo = new GetTaskInfo(() =>
        {
            return ManagerTemplate<TaskManager>.instance.getTaskInfo(ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().id);
        });
        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo() != null)
        {
            // Set immediately, so refreshes that happen before the delay fires already treat the
            // guild task as active.
            ManagerTemplate<TaskManager>.instance.ActiveTaskID = ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().id;
        }
        DelayGuildToTask(tmpGetTaskInfo);
    }

    public void OnUpdateTaskList(params object[] args)
    {
        ShowTaskInfo(true);
    }

    public void ActiveShowTaskInfo(params object[] args)
    {
        // Before refreshing, aligns the toggle with the active task. It selects guild when the
        // active task is the guild task, and daily when no ActiveTaskInfo exists but the id
        // matches a liveness task. Otherwise the toggle is left unchanged.
        if(ManagerTemplate<TaskManager>.instance.ActiveTaskID > 0 )
        {
            if(ManagerTemplate<TaskManager>.instance.ActiveTaskInfo != null && ManagerTemplate<TaskManager>.instance.ActiveTaskInfo == ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo())
            {
                btnTaskSwitch.value = false;
            }else if(ManagerTemplate<TaskManager>.instance.ActiveTaskInfo == null && ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo((int)ManagerTemplate<TaskManager>.instance.ActiveTaskID) != null)
            {
                btnTaskSwitch.value = true;
            }
        }

        // args[0] must be a bool; any other value makes the cast throw.
        ShowTaskInfo((bool)args[0]);
    }

    void CheckShowTaskTip()
    {
        // The tip effect shows only while no task is active and the widget is expanded.
        if (ManagerTemplate<TaskManager>.instance.ActiveTaskID != 0)
        {
            TipEffect.SetActive(false);
            return;
        }

        TipEffect.SetActive(!IsHide);

    }

    public void UpdateTaskInfo(params object[] args)
    {
        txtTaskInfo.text = args[0] as string;
    }

    public static void SetInfo(string info)
    {
        // Static, so it only broadcasts the text as the event argument and touches no instance.
        EventManager.instance.DispatchEvent(EventManager.instance, "UPDATE_SHOURTCUT_INFO", info);
    }

    TaskInfo FindFromTaskList()
    {
        // Returns the first list entry, or null when the list is empty.
        if (ManagerTemplate<TaskManager>.instance.TaskList.Count > 0)
        {
            return ManagerTemplate<TaskManager>.instance.TaskList[0];
        }

        return null;
    }

    public void UpdateGuildTaskInfo(bool isForceUpdate = true, bool isByClicked = false)
    {
        // Guild-only updater; it does nothing in daily mode.
        if (btnTaskSwitch.value)
        {
            return;
        }

        // With isForceUpdate false, refreshes only if the task found under showedRollTaskId is the
        // current guild task, compared by reference.
        if(!isForceUpdate && ManagerTemplate<TaskManager>.instance.getTaskInfo(showedRollTaskId) != ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo())
        {
            return;
        }

        // Cleared first so the status suffixes appended below start from empty.
        txtDetailRollTaskInfo.text = string.Empty;

        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(77))
        {
            txtRollTaskInfo.text = "讨伐任务未开启";
            return;
        }


        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(32))
        {
            txtRollTaskInfo.text = "讨伐任务未开启";
            return;
        }


        if (ManagerTemplate<GuildManager>.instance.guildInfo == null || ManagerTemplate<GuildManager>.instance.guildInfo.id <= 0)
        {
            txtRollTaskInfo.text = "点击加入帮会开启";
            return;
        }

        
        // When the guild task is done or absent and this refresh did not come from a tab click,
        // switches to daily if a liveness task remains. The value change re-enters OnClickedSwitch
        // with isByClicked true.
        if (!ManagerTemplate<TaskManager>.instance.isCanPlayTaskBangHuiInfo())
        {
            txtRollTaskInfo.text = "讨伐任务已完成";
            
            if (!isByClicked && ManagerTemplate<RewardManager>.instance.getMinLivenessTaskInfo() != null)
            {
                btnTaskSwitch.value = true;
            }

            return;
        }

        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo() == null)
        {
            txtRollTaskInfo.text = "讨伐任务已完成";

            if (!isByClicked && ManagerTemplate<RewardManager>.instance.getMinLivenessTaskInfo() != null)
            {
                btnTaskSwitch.value = true;
            }

            return;
        }

        // Only status 1 shows target progress; other statuses leave the detail empty before a
        // suffix is added.
        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().status == 1)
        {
            Taskcfg taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().tid);
            TaskTarget taskTarget = taskCfg.target[0];

            txtDetailRollTaskInfo.text = ManagerTemplate<TaskManager>.instance.GetTaskTargetInfo(taskTarget, ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo());

        }

        Taskcfg taskCfgInfo = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().tid);
        txtRollTaskInfo.text = taskCfgInfo.name;
        if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().status == 2)
        {
            txtDetailRollTaskInfo.text += "           (已完成)";
            // When the finished or in-progress guild task is the active one, TaskInfoClick(null)
            // continues travel, reading the active task when the delay fires.
            if (ManagerTemplate<TaskManager>.instance.ActiveTaskID == ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().id)
            {
                TaskInfoClick(null);
            }
        }
        else if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().status == 0)
        {
            txtDetailRollTaskInfo.text += "           (未接取)";
        }
        else if (ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().status == 1)
        {

            if (ManagerTemplate<TaskManager>.instance.ActiveTaskID == ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().id)
            {
                TaskInfoClick(null);
            }

        }

        // Recorded so the next guild or daily refresh can compare against it.
        showedRollTaskId = ManagerTemplate<TaskManager>.instance.getBangHuiTaskInfo().id;
        
    }

    void ShowTaskInfo(bool isTriggerDelay, bool isByClicked = false)
    {
        // Cleared so a status-4 action from an earlier main task cannot outlive a change.
        taskInfoExClick = null;

        _isTriggerDelay = isTriggerDelay;

        if (!btnTaskSwitch.value)
        {
            UpdateGuildTaskInfo(true, isByClicked);
        }
        else
        {
            UpdateDailyTaskInfo(isByClicked);
        }

        // The main line is refreshed after the side line.
        UpdateMainTaskInfo();
    }

    public void UpdateDailyTaskInfo(bool isByClicked = false)
    {
        if (!btnTaskSwitch.value)
        {
            return;
        }

        txtDetailRollTaskInfo.text = string.Empty;

        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(11))
        {
            txtRollTaskInfo.text = "日常任务未开启";

            if (!isByClicked && ManagerTemplate<TaskManager>.instance.isCanPlayTaskBangHuiInfo())
            {
                btnTaskSwitch.value = false;
            }
            return;
        }

        LivenessData mLivenessData = null;

        PlayerLivenessTaskInfo mLivenessTaskInfo = null;

        // Candidate order: the active task if ActiveTaskType is 0 and it is a liveness task,
        // otherwise showedRollTaskId, then the minimum liveness task. When the first condition
        // holds but its reward status is 2, the else-if is skipped and the minimum is used.
        if (ManagerTemplate<TaskManager>.instance.ActiveTaskID > 0 && ManagerTemplate<TaskManager>.instance.ActiveTaskType == 0 && ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo((int)ManagerTemplate<TaskManager>.instance.ActiveTaskID) != null)
        {
            PlayerLivenessRewardInfo mLivenessRewardInfo = ManagerTemplate<RewardManager>.instance.getLivenessRewardInfo((int)ManagerTemplate<TaskManager>.instance.ActiveTaskID);
            if (mLivenessRewardInfo != null && mLivenessRewardInfo.status != 2)
            {
                mLivenessTaskInfo = ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo((int)ManagerTemplate<TaskManager>.instance.ActiveTaskID);
                mLivenessData = ManagerTemplate<RewardManager>.instance.GetLivenessData((byte)ManagerTemplate<TaskManager>.instance.ActiveTaskID);
            }
        }else if (showedRollTaskId > 0)
        {
            PlayerLivenessRewardInfo mLivenessRewardInfo = ManagerTemplate<RewardManager>.instance.getLivenessRewardInfo((int)showedRollTaskId);
            if (mLivenessRewardInfo != null && mLivenessRewardInfo.status != 2)
            {
                mLivenessTaskInfo = ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo((int)showedRollTaskId);
                mLivenessData = ManagerTemplate<RewardManager>.instance.GetLivenessData((byte)showedRollTaskId);
            }
        }

        if (mLivenessData == null)
        {
            mLivenessData = ManagerTemplate<RewardManager>.instance.getMinLivenessTaskInfo();
            if(mLivenessData != null)
            {
                mLivenessTaskInfo = ManagerTemplate<RewardManager>.instance.getLivenessTaskInfo(mLivenessData.id);
            }
        }

        if (null == mLivenessData)
        {
            txtRollTaskInfo.text = "日常任务已完成";
            
            if (!isByClicked && ManagerTemplate<TaskManager>.instance.isCanPlayTaskBangHuiInfo())
            {
                btnTaskSwitch.value = false;
            }
            return;
        }

        txtRollTaskInfo.text = mLivenessData.name;

        // src equal to dest shows the done suffix. For example, src 3 and dest 5 give the
        // description followed by "( 3/5 )" in red, using the NGUI color tags [ff0000]…[-].
        if (mLivenessTaskInfo.src == mLivenessTaskInfo.dest)
        {
            txtDetailRollTaskInfo.text = "           (已完成)";
        }
        else
        {
            txtDetailRollTaskInfo.text = mLivenessData.desc + "[ff0000] ( " + mLivenessTaskInfo.src.ToString() + "/" + mLivenessTaskInfo.dest.ToString() + " )[-]";
        }

        // Remembered for the next refresh and for OnClickedDailyTask.
        showedRollTaskId = mLivenessData.id;

    }
    
    void UpdateMainTaskInfo()
    {
        txtDetailTaskInfo.text = string.Empty;

        TaskInfo mainInfoTask = ManagerTemplate<TaskManager>.instance.FindValidMainInfoTask();

        if (mainInfoTask == null)
        {
            txtTaskInfo.text = "主线任务已完成";
            txtDetailTaskInfo.text = string.Empty;
            return;
        }

        // A new id or a changed status resets isPressed.
        if (lastTaskInfo == null || lastTaskInfo.id != mainInfoTask.id || lastTaskInfo.status != mainInfoTask.status)
        {
            isPressed = false;
        }

        lastTaskInfo = mainInfoTask;

        Taskcfg taskCfg = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)mainInfoTask.tid);
        TaskTarget taskTarget = taskCfg.target[0];

        // TALK and GUIDE targets skip the progress tip shown at the end.
        var isCanSkip = true;

        txtTaskInfo.text = taskCfg.name;
        switch (taskTarget.type)
        {
            case (int)TaskType.TALK:
            case (int)TaskType.GUIDE:
                isCanSkip = false;
                break;
        }
        if (mainInfoTask.status == 1)
        {

            txtDetailTaskInfo.text = ManagerTemplate<TaskManager>.instance.GetTaskTargetInfo(taskTarget, mainInfoTask);

            if (ManagerTemplate<TaskManager>.instance.ActiveTaskID == mainInfoTask.id)
            {
                // Continues travel while the first target is unmet, for example srcnum 2 with
                // destnum 5. It also continues for target type TALK, 23 or 24 regardless of the
                // count.
                if (mainInfoTask.target[0].srcnum < mainInfoTask.target[0].destnum || taskTarget.type == (int)TaskType.TALK || taskTarget.type == 23 || taskTarget.type == 24)
                {
                    TaskInfoClick(null);
                }
            }
        }else if(mainInfoTask.status == 2)
        {
            txtDetailTaskInfo.text += "           (已完成)";
            if (ManagerTemplate<TaskManager>.instance.ActiveTaskID == mainInfoTask.id)
            {
                TaskInfoClick(null);
            }
        }
        else if (mainInfoTask.status == 0)
        {
            txtDetailTaskInfo.text += "[33df2a]           (未接取)";
            // With an active task of ActiveTaskType 1, passes a non-null object so the user-click
            // path runs: it cancels movement and picks the main task.
            if (ManagerTemplate<TaskManager>.instance.ActiveTaskID > 0 && ManagerTemplate<TaskManager>.instance.ActiveTaskType == 1)
            {
                TaskInfoClick(this.gameObject);
            }
        }
        else if (mainInfoTask.status == 4)
        {

            // Only the first access condition is read. For "lv", condVal1 is parsed as the
            // required level, and int.Parse throws if it is not a number.
            var tmpAssessCond = taskCfg.accessCond[0];

            if(tmpAssessCond.condKey == "lv")
            {
                var tmpGrade = int.Parse(tmpAssessCond.condVal1);
                txtTaskInfo.text += "([ff4444]" + tmpGrade + "[-]级可接)";
            }

            // Counts type-4 tasks whose status is not 4. With none, the detail shows either the
            // daily task count or a recommended scene.
            var tmpTaskList = ManagerTemplate<TaskManager>.instance.FindTaskFromType(4);
            tmpTaskList = tmpTaskList.FindAll((TaskInfo e) =>
           {
               return e.status != 4;
           });

            if (tmpTaskList == null || tmpTaskList.Count == 0)
            {
                if(ManagerTemplate<PlayerManager>.instance.isOpenUI(11))
                {
                    txtDetailTaskInfo.text += "还有" + ManagerTemplate<TaskManager>.instance.DailyTaskNum + "个日常任务";
                    // This action replaces travel on the next main-line click until the next
                    // ShowTaskInfo clears it.
                    taskInfoExClick = () => {
                        Facade.Instance.SendNotification("SHOW_TASK_PANEL", "1");
                    };
                }
                else
                {
                    txtDetailTaskInfo.text += "推荐挂机:";

                    var tmpMaxSceneId = ManagerTemplate<DungeonManager>.instance.GetMaxChapterSceneId();

                    if (tmpMaxSceneId == 0)
                    {
                        // If no chapter is cleared, GetMaxChapterSceneId returns 0, so a fixed
                        // default scene is used instead.
                        tmpMaxSceneId = 1010001;
                    }

                    txtDetailTaskInfo.text += ManagerTemplate<MapSceneManager>.instance.getMapInfo(tmpMaxSceneId).sceneName;
                }
            }
            else
            {
                txtDetailTaskInfo.text += "还有[33df2a]" + tmpTaskList.Count + "[-]个赏金任务";
                taskInfoExClick = () => {
                    Facade.Instance.SendNotification("SHOW_TASK_PANEL", "0");
                };
            }
            
        }

        if (isCanSkip)
        {
            // The tip gets the task name and the first target's counts, for example name, "2" and
            // "5".
            ShowTaskProcessTips(taskCfg.name, mainInfoTask.target[0].srcnum, mainInfoTask.target[0].destnum);
        }

    }

    void ShowTaskProcessTips(string taskInfo, int currentNum, int sumNum)
    {
        var mTipsResp = TipsManager.CreateResp();

        mTipsResp.tips_id = (int)TipsType.TASKPROCESS;

        mTipsResp.text_list = new string[]{ taskInfo, currentNum.ToString(), sumNum.ToString() };

        TipsManager.ShowTip(mTipsResp);
    }

    void ShowTaskFinishTips()
    {
        TipsManager.ShowTip((int)TipsType.TASKFINISH);
    }

    delegate TaskInfo GetTaskInfo();

    DelayRun sendEvent = null;
    void DelayGuildToTask(GetTaskInfo getTaskInfo)
    {
        // Only one run can be pending. Requests made while it waits are dropped along with their
        // getter, so the first request within the 0.1 s window wins.
        if (sendEvent != null)
        {
            return;
        }

        sendEvent = new DelayRun(0.1f, (DelayRun e) =>
        {
            // Unregisters and clears itself before calling the getter, so a new request can be
            // scheduled once this one has fired.
            ZALMERIOBaseEngine.RemoveTickObject(e);
            sendEvent = null;
            // Called 0.1 s after the request, so it sees task state as of firing time.
            var tmpTaskInfo = getTaskInfo();

            if(tmpTaskInfo != null)
            {
                ManagerTemplate<TaskManager>.instance.GuideToTask(tmpTaskInfo, _isTriggerDelay);
            }else
            {
                DaltaVo.LogError("here no task", string.Empty);
            }
        }, false);

        ZALMERIOBaseEngine.AddTickObject(sendEvent);
    }

    // A pending travel goes with the view (a relogin leaves the town before it fires).
    void OnDestroy()
    {
        ZALMERIOBaseEngine.RemoveTickObject(sendEvent);
    }
    void TaskInfoClick(GameObject go)
    {
        // A set extra action short-circuits the whole click.
        if(taskInfoExClick != null)
        {
            taskInfoExClick();
            return;
        }

        GetTaskInfo getTaskInfo;

        // A non-null object means user input. Null means automatic continuation from a refresh.
        if(go != null)
        {
            ManagerTemplate<PlayerManager>.instance.CancelMove();
            EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
            ManagerTemplate<FightManager>.instance.cleanCurTarget();
            getTaskInfo = new GetTaskInfo(() =>
            {
                // Prefers FindValidTaskFromMain, falls back to FindValidMainInfoTask, and marks
                // the result as the active task.
                var mainTaskInfo = ManagerTemplate<TaskManager>.instance.FindValidTaskFromMain();

                if(mainTaskInfo == null)
                {
                    mainTaskInfo = ManagerTemplate<TaskManager>.instance.FindValidMainInfoTask();
                }

                if (mainTaskInfo != null)
                {
                    ManagerTemplate<TaskManager>.instance.ActiveTaskID = mainTaskInfo.id;
                }

                return mainTaskInfo;
            });
        }else
        {
            getTaskInfo = new GetTaskInfo(() =>
            {
                // Uses ActiveTaskInfo, falling back to a lookup by ActiveTaskID.
                var tmpTaskInfo = ManagerTemplate<TaskManager>.instance.ActiveTaskInfo;
                if (tmpTaskInfo == null)
                {
                    tmpTaskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(ManagerTemplate<TaskManager>.instance.ActiveTaskID);
                }

                return tmpTaskInfo;
            });
        }


        DelayGuildToTask(getTaskInfo);
    }
}
