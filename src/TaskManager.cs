/*
 * Tracks the player's quest list and turns it into navigation, dialogs and display text. Server
 * task-list replies (message 42000) rebuild a dictionary keyed by task id. That dictionary holds
 * every task except type 2, which is kept in its own field. A sorted TaskList is then derived from
 * the dictionary for the UI. A single active task id drives guidance. Guide events from
 * PathGuideManager, scene entry and arrival callbacks read the task's status and its first
 * configured target, then move the player, open a panel or show a dialog. At most one delayed
 * action is pending at a time, and it waits until no other panel or scene change is in the way. A
 * separate reply (message 42014) stores the daily task counters. The lower half formats each
 * target type into a coloured, localised description.
 */
using System;
using System.Collections.Generic;
using SimpleAI.Navigation;
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using Config;

public class TaskManager : ManagerTemplate<TaskManager>
{
	/// <summary>
	/// Values start at 1, so an int of 1, 2 or 3 from a task target id can be cast straight to this
	/// enum in GetDonateWay; any other number falls to that method's empty default.
	/// </summary>
	public enum DonateTaskWay
	{
		Material = 1, 
		Coin, 
		Gold
	}

	/// <summary>
	/// Colour tags returned by GetTextColor and used by FillDefaultColor; every Fill helper closes
	/// its tag with "[-]", so each of these opens a span that the caller must end.
	/// </summary>
	public const string TASK_STATE_NONE_COLOR = "[F4DC00]";
	public const string TASK_STATE_FINISH_COLOR = "[00ff12]";
	public const string TASK_STATE_ACCESS_COLOR = "[ffffff]";
	public const string TASK_STATE_CANT_ACCESS_COLOR = "[ff0000]";

	private Config.TaskcfgTbl Tasktpl;
	private TaskTalkTbl taskTalkTpl;
	private DailyTaskCountDataTbl dailyTaskTbl;
	private DailyTaskFinishTbl dailyTaskFinishTbl;
	/// <summary>
	/// Holds every known task except those of type 2, keyed by task id; replaced wholesale on a
	/// full update and edited in place on add, modify and delete replies.
	/// </summary>
	private Dictionary<long, NetProtocol.TaskInfo> taskDataDict = new Dictionary<long, NetProtocol.TaskInfo>();
	/// <summary>
	/// The single type-2 task, kept apart from taskDataDict; getTaskInfo falls back to it when an
	/// id is not in the dictionary.
	/// </summary>
	private NetProtocol.TaskInfo mBangHuiTaskInfo;
	public NetProtocol.PlayerLivenessDataResp playerLivenessDataResp;
	/// <summary>
	/// Rebuilt from taskDataDict after every task-list reply and then sorted, so index 0 is what
	/// FindFromTaskList and GuideToCurrentTaskTarget treat as the first task.
	/// </summary>
	public List<NetProtocol.TaskInfo> TaskList = new List<NetProtocol.TaskInfo>();
	public int minDailyLevel = 40;
	/// <summary>
	/// Last daily-task reply; stays null until the first 42014 message, and the methods that read
	/// it return false in that case.
	/// </summary>
	private NetProtocol.DailyTaskInfoResp mDailyTaskInfoResp;
	/// <summary>
	/// Filled by FindTimesValues from the daily finish table: the distinct whichReward values, and
	/// the lowest vip seen for each, sorted ascending.
	/// </summary>
	public List<int> TimesValues;
	public List<int> VipValues;

	/// <summary>
	/// Id of the task being guided to; 0 means none, and IsInTask treats any value above 0 as being
	/// in a task.
	/// </summary>
	private long activeTaskId;
	/// <summary>
	/// Cached type of the active task, recomputed by the ActiveTaskID setter; 0 when the id has no
	/// matching task.
	/// </summary>
	private byte activeTaskType;
	/// <summary>
	/// Copied from each task-list reply (day_count, max_count, buy_count, max_buy_count) before the
	/// list itself is processed.
	/// </summary>
	public int DailyTaskCounts;
	public int MaxDailyTaskCounts;
	public int HasBuyDailyCount;
	public int DailyTaskMaxBuyTimes;
	public int DailyTaskNum;
	public DailyTaskStarDataTbl nDailyTaskStarDataTbl;
	public DailyTaskConfigDataTbl nDailyTaskConfigDataTbl;
	/// <summary>
	/// Read and cleared only in OnPlayerEnteredScene, which re-activates a task whose dungeon or
	/// layer matches it; this class never assigns a response to it.
	/// </summary>
	public NetProtocol.DungeonLeaveResp nLastDungeonResp;

	/// <summary>
	/// The event click on title
	/// </summary>
	public Action<GameObject> nBtEvent;

	/// <summary>
	/// Shared by DelayTriggerEvent and DelayOpenTaskDialog, so whichever is scheduled first blocks
	/// the other until it unregisters itself and resets this to null.
	/// </summary>
	private DelayRun taskDelay;
	private DelayRun updateDelay;
	private NetProtocol.TaskInfo lastMainTask;

	/// <summary>
	/// Looks the active id up on each access, so it becomes null as soon as the task is deleted
	/// from the list.
	/// </summary>
	public NetProtocol.TaskInfo ActiveTaskInfo {
		get {
			return getTaskInfo(ActiveTaskID);
		}
	}

	public byte ActiveTaskType {
		get {
			return activeTaskType;
		}
	}

	public long ActiveTaskID {
		get {
			return activeTaskId;
		}
		// A zero while inside a dungeon is ignored, so USER_INPUT clears in a dungeon cannot drop
		// the active task; any nonzero id is stored even if no task with that id is known yet, in
		// which case the cached type becomes 0.
		set {
			if (ManagerTemplate<DungeonManager>.instance.IsAtDungeon && value == 0)
			{
				return;
			}
			activeTaskId = value;
			NetProtocol.TaskInfo task = getTaskInfo(activeTaskId);
			if (task != null)
			{
				activeTaskType = task.type;
			}
			else
			{
				activeTaskType = 0;
			}
		}
	}

	/// <summary>
	/// Loads the config tables, subscribes to guide, input and scene events, and registers the list
	/// handlers before requesting the list. A missing task table is only logged, and initialisation
	/// carries on.
	/// </summary>
	protected override void OnInit()
	{
		nDailyTaskConfigDataTbl = ManagerTemplate<DataManager>.instance.GetData<DailyTaskConfigDataTbl>(ResConfig.TPL_STAR_DAILY_TASK_TASK);
		nDailyTaskStarDataTbl = ManagerTemplate<DataManager>.instance.GetData<DailyTaskStarDataTbl>(ResConfig.TPL_STAR_TASK);
		this.Tasktpl = ManagerTemplate<DataManager>.instance.GetData<TaskcfgTbl>(ResConfig.TPL_TASK);
		if (this.Tasktpl == null)
		{
			DaltaVo.LogError("Error: Lost TaskcfgTbl", string.Empty);
		}

		// The three guide events are dispatched on PathGuideManager by DelayTriggerEvent and
		// CheckToRewardTask; USER_INPUT and SCENE_ENTERED come on the EventManager itself.
		EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_ACCEPT_TASK", OnReqGuideAcceptTask, false, false);
		EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_CONTINUE_TASK", OnReqGuideContinueTask, false, false);
		EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_REWARD_TASK", OnReqGuideRewardTask, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "USER_INPUT", OnUserInputCancelActiveTask, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnPlayerEnteredScene, false, false);

		// Both handlers are registered before the 42000 request goes out, so the reply to that
		// request reaches OnGetTaskList.
		ProtocolManager.instance.AddProtocolListener(42000, OnGetTaskList);
		ProtocolManager.instance.AddProtocolListener(42014, OnGetDailyTaskList);
		ProtocolManager.instance.SendMessage(42000, null);

		taskTalkTpl = ManagerTemplate<DataManager>.instance.GetData<TaskTalkTbl>(ResConfig.TPL_TASKTALK);
		dailyTaskTbl = ManagerTemplate<DataManager>.instance.GetData<DailyTaskCountDataTbl>(ResConfig.TPL_TASK_DAILY_COUNT);
		dailyTaskFinishTbl = ManagerTemplate<DataManager>.instance.GetData<DailyTaskFinishTbl>(ResConfig.TPL_DAILY_TASK_FINISH);

		// Must run after dailyTaskFinishTbl is loaded on the line above, since it iterates that
		// table's data.
		FindTimesValues();
	
	}

	/// <summary>
	/// Unregisters exactly the event and protocol handlers added in OnInit, and drops any pending
	/// delayed action so its callback cannot fire after disposal.
	/// </summary>
	protected override void OnDispose()
	{
		base.OnDispose();
		EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_ACCEPT_TASK", OnReqGuideAcceptTask);
		EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_CONTINUE_TASK", OnReqGuideContinueTask);
		EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, "GUIDE_REWARD_TASK", OnReqGuideRewardTask);
		EventManager.instance.RemoveEventListener(EventManager.instance, "USER_INPUT", OnUserInputCancelActiveTask);
		EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnPlayerEnteredScene);

		ProtocolManager.instance.RemoveProtocolListener(42000, OnGetTaskList);
		ProtocolManager.instance.RemoveProtocolListener(42014, OnGetDailyTaskList);
		if (taskDelay != null)
		{
			ZALMERIOBaseEngine.RemoveTickObject(taskDelay);
			taskDelay = null;
		}

	}

	/// <summary>
	/// Lets other code cancel a pending delayed guide or dialog; afterwards the next
	/// DelayTriggerEvent or DelayOpenTaskDialog call can schedule again.
	/// </summary>
	public void RemoveTaskDelay()
	{
		if (taskDelay != null)
		{
			ZALMERIOBaseEngine.RemoveTickObject(taskDelay);
			taskDelay = null;
		}
	}

	/// <summary>
	/// Keeps, for each whichReward value, the smallest vip among rows sharing it. A row is skipped
	/// only when the stored vip is already lower, so equal or lower values overwrite.
	/// </summary>
	private void FindTimesValues()
	{
		Dictionary<int, int> dict = new Dictionary<int, int>();
		dailyTaskFinishTbl.data.ForEach(delegate(DailyTaskFinish e)
		{
			// Example: rows (reward 2, vip 5) then (reward 2, vip 1) give dict[2] = 5, then 1,
			// because 5 < 1 is false and the second row overwrites.
			if (dict.ContainsKey(e.whichReward) && dict[e.whichReward] < e.vip)
			{
				return;
			}
			dict[e.whichReward] = e.vip;
		});

		TimesValues = new List<int>(dict.Keys);
		// VipValues is sorted on its own after both lists are built, so its order does not follow
		// the order of TimesValues.
		VipValues = new List<int>(dict.Values);
		VipValues.Sort();
	}

	/// <summary>
	/// Needs an exact match on both vip and reward index; List.Find returns null when no row
	/// matches.
	/// </summary>
	public DailyTaskFinish GetDailyTaskFinish(int vip, int awardTimes)
	{
		return dailyTaskFinishTbl.data.Find((DailyTaskFinish e) =>
		{
			return e.vip == vip && e.whichReward == awardTimes;
		});
	}

	/// <summary>
	/// Scans the whole count table for the largest whichCount; returns 0 for an empty table or when
	/// no row is above 0.
	/// </summary>
	private int FindDailyTaskMaxBuyTimes()
	{
		int maxCount = 0;
		dailyTaskTbl.data.ForEach(delegate(DailyTaskCount e)
		{
			if (maxCount < e.whichCount)
			{
				maxCount = e.whichCount;
			}
		});
		return maxCount;
	}

	/// <summary>
	/// Filters the sorted TaskList, so the result keeps the sort order; an empty list comes back
	/// when nothing matches.
	/// </summary>
	public List<NetProtocol.TaskInfo> FindTaskFromType(int type)
	{
		return this.TaskList.FindAll(delegate(NetProtocol.TaskInfo e)
		{
			return e.type == type;
		});
	}

	/// <summary>
	/// Returns the first type-1 task in sort order; the sort puts type 1 ahead of everything else.
	/// </summary>
	public NetProtocol.TaskInfo FindMainTask()
	{
		return this.TaskList.Find(delegate(NetProtocol.TaskInfo e)
		{
			return e.type == 1;
		});
	}

	/// <summary>
	/// Resumes guidance after a scene load. For dungeon-style targets it re-activates the task if
	/// the last dungeon reply matches the target. It then dispatches guidance according to the
	/// task's status.
	/// </summary>
	private void OnPlayerEnteredScene(params object[] args)
	{
		DaltaVo.LogError("OnPlayerEnteredScene", string.Empty);
		// Assumes a task the active id resolves to has a config and at least one target.
		if (ActiveTaskID == 0)
		{
			return;
		}
		NetProtocol.TaskInfo taskInfo = getTaskInfo(ManagerTemplate<TaskManager>.instance.ActiveTaskID);
		if (taskInfo == null)
		{
			return;
		}
		Config.Taskcfg taskDetail = GetTaskDetail((int)taskInfo.tid);
		// Only the first target of a task is ever consulted here and throughout the class.
		int taskTargettype = taskDetail.target[0].type;

		// For these target types the target id is compared with the dungeon id of the last leave
		// reply; for type 19 below it is compared with the dungeon layer instead. A match
		// re-activates the task and consumes the reply.
		if (taskTargettype == 5 || taskTargettype == 16 ||
			taskTargettype == 17 || taskTargettype == 18)
		{
			if (nLastDungeonResp != null && nLastDungeonResp.dungeon_id == taskDetail.target[0].id)
			{
				ActiveTaskID = taskInfo.id;
				nLastDungeonResp = null;
			}
		}

		if (taskTargettype == 19)
		{
			if (nLastDungeonResp != null && nLastDungeonResp.dungeon_layer == taskDetail.target[0].id)
			{
				ActiveTaskID = taskInfo.id;
				nLastDungeonResp = null;
			}
		}

		// Re-read through the singleton because the setter may have refused a zero, and a
		// USER_INPUT handler may have cleared the id while in the scene.
		if (ManagerTemplate<TaskManager>.instance.ActiveTaskID == 0)
		{
			return;
		}
		// Statuses 0 and 2 always guide, 4 does nothing here, and 1 guides only when the target
		// has a nonzero scene id; any other status is left alone.
		switch (taskInfo.status)
		{
		case 0:
			GuideToTask(taskInfo, true);
			break;
		case 2:
			GuideToTask(taskInfo, true);
			break;
		case 4:
			break;
		case 1:
			int mapID = getTaskTargetData(taskDetail.target[0]).sceneId;
			if (mapID == 0)
			{
				return;
			}
			GuideToTask(taskInfo, true);

			break;
		}
	}

	/// <summary>
	/// Status 4 opens the dungeon panel directly instead of queuing a guide event; every other
	/// status goes through the delayed dispatcher.
	/// </summary>
	public void GuideToTask(NetProtocol.TaskInfo taskInfo, bool isTriggerDelay)
	{
		if (taskInfo.status == 4)
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, "100#11", 0, null, 100);
			return;
		}
		DelayTriggerEvent(taskInfo.id, isTriggerDelay);
	}

	/// <summary>
	/// Maps status to the guide event handled by this class: 0 to accept, 1 to continue, 2 to
	/// reward. Anything else yields an empty event name.
	/// </summary>
	private string GetTaskEvent(NetProtocol.TaskInfo taskInfo)
	{
		switch (taskInfo.status)
		{
		case 0:
			return "GUIDE_ACCEPT_TASK";
		case 1:
			return "GUIDE_CONTINUE_TASK";
		case 2:
			return "GUIDE_REWARD_TASK";
		default:
			return string.Empty;
		} 
		
	}

	/// <summary>
	/// Polls until the UI is free, then dispatches the guide event for the task's current status.
	/// When isTriggerDelay is false it dispatches on the first tick without checking the UI.
	/// </summary>
	private void DelayTriggerEvent(long taskId, bool isTriggerDelay)
	{
		DaltaVo.LogError("DelayTriggerEvent" , string.Empty);
		// A pending delayed action wins, so a second request while one waits is dropped rather
		// than queued.
		if (taskDelay != null)
		{
			return;
		}
		taskDelay = new DelayRun(0.1f, delegate(DelayRun e)
		{
			
			// If the task dialog is already open, the pending action is discarded without
			// dispatching, so guidance does not stack on top of the dialog.
			if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/TaskDialogPanel") != null)
			{
				ZALMERIOBaseEngine.RemoveTickObject(e);
				taskDelay = null;
				return;
			}
			// With isTriggerDelay set, the callback waits while a panel is shown, function-open
			// animations are unfinished, a scene is loading, or the player is in a dungeon. Until
			// then it leaves itself registered so the check can repeat.
			if (!isTriggerDelay ||( !ManagerTemplate<UIManager>.instance.isHasPanelEx() && ManagerTemplate<UIManager>.instance.MainMenuUI.funcOpenCon.isAllFunOpenFinish && 
				!MapSceneManager.IsChangingScene && !ManagerTemplate<DungeonManager>.instance.IsAtDungeon))
			{
				// The task is looked up again at fire time because the list may have changed
				// during the wait; a deleted task is skipped but the delay is still cleared.
				NetProtocol.TaskInfo curTaskinfo = getTaskInfo(taskId);
				if (curTaskinfo != null)
				{
					EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, GetTaskEvent(curTaskinfo), curTaskinfo.id);
				}
				ZALMERIOBaseEngine.RemoveTickObject(e);
				taskDelay = null;
			}
		}, false);
		ZALMERIOBaseEngine.AddTickObject(taskDelay);
	}

	/// <summary>
	/// Exact lookup by whichCount; null when the table has no such row.
	/// </summary>
	public DailyTaskCount GetDailyTaskCount(int count)
	{
		return dailyTaskTbl.data.Find((DailyTaskCount e) =>
		{
			return e.whichCount == count;
		});
	}

	/// <summary>
	/// Called when path movement reaches its goal. Statuses 0 and 2 open the task dialog. For
	/// status 1 the first target's type decides between a dialog and a skill notification.
	/// </summary>
	public void OnArrivedPosition()
	{
		DaltaVo.LogError("TaskManager OnArrivedPosition:  " + ManagerTemplate<TaskManager>.instance.ActiveTaskID, string.Empty);
		if (ManagerTemplate<TaskManager>.instance.ActiveTaskID <= 0)
		{
			return;
		}
		NetProtocol.TaskInfo taskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(ManagerTemplate<TaskManager>.instance.ActiveTaskID);
		if (taskInfo == null)
		{
			return;
		}
		// Any status other than 0, 1 or 2 does nothing on arrival.
		if (taskInfo.status == 0 || taskInfo.status == 2)
		{
			DelayOpenTaskDialog(taskInfo);
		}
		else if (taskInfo.status == 1)
		{
			// Target type 2 shows the dialog again, types 1, 3 and 4 send the skill-use
			// notification, and any other type only logs the task config id.
			Config.Taskcfg taskDetail = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfo.tid);
			int taskTargettype = taskDetail.target[0].type;
			switch (taskTargettype)
			{
			case 2:
				DelayOpenTaskDialog(taskInfo);
				break;
			case 1:
			case 3:
			case 4:
				facade.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_INDEX");
				break;
			default:
				DaltaVo.LogError("------------task target type -------task config id------------" + taskInfo.tid, string.Empty);
				break;
			}
		}
	}

	/// <summary>
	/// Same polling pattern as DelayTriggerEvent, but without the scene-change and dungeon checks.
	/// It shows the dialog only if the task still exists and is still the active one.
	/// </summary>
	private void DelayOpenTaskDialog(NetProtocol.TaskInfo info)
	{
		if (taskDelay != null)
		{
			return;
		}
		taskDelay = new DelayRun(0.1f, delegate(DelayRun e)
		{
			if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/TaskDialogPanel") != null)
			{
				ZALMERIOBaseEngine.RemoveTickObject(e);
				taskDelay = null;
				return;
			}
			if (!ManagerTemplate<UIManager>.instance.isHasPanelEx() && ManagerTemplate<UIManager>.instance.MainMenuUI.funcOpenCon.isAllFunOpenFinish)
			{
				NetProtocol.TaskInfo curTask = getTaskInfo(info.id);
				// The notification carries the info captured at scheduling time, not the freshly
				// looked-up task; the lookup only confirms the task is still present and active.
				if (curTask != null && curTask.id == ActiveTaskID)
				{
					facade.SendNotification("SHOW_TASK_DIALOG", info);
				}
				ZALMERIOBaseEngine.RemoveTickObject(e);
				taskDelay = null;
			}
		}, false);
		ZALMERIOBaseEngine.AddTickObject(taskDelay);
	}

	/// <summary>
	/// True when the target has no scene (scene id 0) or lies in a different map; false only when
	/// the target scene is the current map.
	/// </summary>
	private bool CanOpenPanel(Config.TaskTarget taskTarget)
	{
		TaskTargetData targetData = ManagerTemplate<TaskManager>.instance.getTaskTargetData(taskTarget);
		int targetMapId = targetData.sceneId;
		if (targetMapId == 0)
		{
			return true;
		}
		else
		{
			return targetMapId != MapSceneManager.curMapID;
		}
	}

	public void CloseMyPlane()
	{
	}

	//导航到任务目标
	public void GuideToTaskTarget(long taskID)
	{
		// Id 0 is ignored. Otherwise the id becomes active, and the task's status chooses where to
		// go: the accept NPC for 0, the delivery NPC or map for 2, the target itself for 1. The
		// task must be known and have a config, since both are dereferenced.
		if (taskID == 0)
		{
			return;
		}
		ActiveTaskID = taskID;

		NetProtocol.TaskInfo curTaskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(taskID);
		Config.Taskcfg taskDetail = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)curTaskInfo.tid);
		int mapID;

		Config.TaskTarget taskTarget = taskDetail.target[0];

		// Status 0 paths to the accept map when elsewhere; on that map it walks to the accept NPC.
		if (curTaskInfo.status == 0)
		{
			mapID = taskDetail.accessTarget.sceneId;
			if (MapSceneManager.curMapID != mapID)
			{
				ManagerTemplate<PathGuideManager>.instance.GuideTo(mapID, null);
			}
			else
			{
				ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(taskDetail.accessTarget.npcId);
			}

			CloseMyPlane();
		}
		else if (curTaskInfo.status == 2)
		{
			// Status 2 on another map paths there and, on arrival, opens the configured function
			// panel unless its uiName is the literal "null". On the same map it walks to the
			// delivery NPC.
			mapID = taskDetail.deliveryTarget.sceneId;
			if (MapSceneManager.curMapID != mapID)
			{
				ManagerTemplate<PathGuideManager>.instance.GuideTo(mapID, delegate
				{
					Config.UiFunS funcData = taskDetail.openFunction;
					// When the task panel is already open, a close parameter naming it is passed
					// so the new panel can reference it; otherwise null is passed.
					if (funcData.uiName != "null")
					{
						CloseParam param = new CloseParam();
						if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel"))
						{
							param.name = "UI/Prefab/Task/NewTaskPanel";
							param.funEx = "0";
						}
						else
						{
							param = null;
						}
						// For type-4 tasks, USER_INPUT reaches OnUserInputCancelActiveTask and
						// clears the active id (outside dungeons) before the panel opens.
						if (curTaskInfo.type == 4)
						{
							EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
							ManagerTemplate<FightManager>.instance.cleanCurTarget();
						}
						ManagerTemplate<UIManager>.instance.ShowUIPanel(funcData.uiName, true, funcData.funName, 0, param, 100);
					}
				});
			}
			else
			{
				ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(taskDetail.deliveryTarget.npcId);
				CloseMyPlane();
			}
		}
		else if (curTaskInfo.status == 1)
		{
			// Status 1 resolves the first target's scene. Off-map tasks that support transfer show
			// the transfer dialog and stop there; the USER_INPUT dispatch also clears the just-set
			// active id.
			TaskTargetData targetData = ManagerTemplate<TaskManager>.instance.getTaskTargetData(taskTarget);
			mapID = targetData.sceneId;

			if (MapSceneManager.curMapID != mapID)
			{
				if (GetTaskDetail((int)curTaskInfo.tid).isSuppTransfer == 1)
				{
					facade.SendNotification("SHOW_TASK_DIALOG_TRANSFER", curTaskInfo);

					EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
					ManagerTemplate<FightManager>.instance.cleanCurTarget();
					return;
				}
			}
			Config.UiFunS funcData = taskDetail.openFunction;
			// A function panel opens only when the target is off-map or sceneless (see
			// CanOpenPanel); on the target's own map the code falls through to movement instead.
			if (funcData.uiName != "null" && CanOpenPanel(taskTarget))
			{
				CloseParam param = new CloseParam();
				if (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel"))
				{
					param.name = "UI/Prefab/Task/NewTaskPanel";
					param.funEx = "0";
				}
				else
				{
					param = null;
				}
				if (curTaskInfo.type == 4)
				{
					EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
					ManagerTemplate<FightManager>.instance.cleanCurTarget();
				}
				ManagerTemplate<UIManager>.instance.ShowUIPanel(funcData.uiName, true, funcData.funName, 0, param, 100);
				return;
			}

			if (MapSceneManager.curMapID != mapID)
			{
				// A sceneless target whose delivery way is "npc" is routed to the delivery NPC;
				// any other off-map target paths to its scene id.
				if (mapID == 0 && taskDetail.deliveryWay == "npc")
				{
					ToNpc(taskDetail, curTaskInfo);
				}
				else
				{
					ManagerTemplate<PathGuideManager>.instance.GuideTo(mapID, null);
				}

				CloseMyPlane();
			}
			else
			{
				// On the target map, monster targets (3 and 4) and drop targets (1) move to the
				// nearest free cell of their spawn rect. Type 4 uses the target data's id rather
				// than the config id. Type 22 uses that id for the NPC, and every other type uses
				// the config id.
				int targetType = taskTarget.type;
				if (targetType == 3)
				{
					Rect rect = ManagerTemplate<MapSceneManager>.instance.getCurMapMonsterRect(taskTarget.id);
					Vector2 pos = GetPosByRect(rect);
					ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)pos.x, (int)pos.y);
				}
				else if (targetType == 1)
				{	

					Rect rect = ManagerTemplate<MapSceneManager>.instance.getCurMapDropItemRect(taskTarget.id);
					Vector2 pos = GetPosByRect(rect);
					ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)pos.x, (int)pos.y);
					CloseMyPlane();
				}
				else if (targetType == 4)
				{
					Rect rect = ManagerTemplate<MapSceneManager>.instance.getCurMapMonsterRect(targetData.targetID);
					Vector2 pos = GetPosByRect(rect);
					ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)pos.x, (int)pos.y);
				}
				else if (targetType == 22)
				{
					ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(targetData.targetID);
				}
				else
				{
					ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(taskTarget.id);
				}

				CloseMyPlane();
			}
		}
	}

	/// <summary>
	/// Returns the unblocked cell of the rect closest to the hero's grid position. It falls back to
	/// the rect centre when every cell is blocked or further than 999.
	/// </summary>
	private Vector2 GetPosByRect(Rect targetRect)
	{
		List<Vector2> monList = MapSceneManager.PathGrid.GetAllPosByRect(targetRect);
		Vector2 myPos = PlayerManager.heroVO.curGridPos;
		float minDist = 999;
		Vector2 minDistPos = targetRect.center;
		for (int i = 0; i < monList.Count; i++)
		{
			Vector2 pos = monList[i];
			if (MapSceneManager.PathGrid.IsNodeBlocked(MapSceneManager.PathGrid.GetIndex((int)pos.x, (int)pos.y)))
			{
				continue;
			}
			float dist = Vector2.Distance(monList[i], myPos);
			// Uses a strict greater-than, so among cells at equal distance the later one in the
			// list wins.
			if (dist > minDist)
			{
				continue;
			}
			minDist = dist;
			minDistPos = monList[i];
		}
		return minDistPos;
	}

	/// <summary>
	/// Does nothing while the current scene type is in the dungeon range. Otherwise it paths to the
	/// delivery map or walks to the delivery NPC on the same map.
	/// </summary>
	private void ToNpc(Config.Taskcfg taskDetail, NetProtocol.TaskInfo taskInfo)
	{
		int deliverTargetMapID = taskDetail.deliveryTarget.sceneId;
		if (IsInDungeon())
		{
			return;
		}
		if (MapSceneManager.curMapID != deliverTargetMapID)
		{
			ManagerTemplate<PathGuideManager>.instance.GuideTo(deliverTargetMapID, delegate
			{
				Config.UiFunS funcData = taskDetail.openFunction;
				if (funcData.uiName != "null")
				{	
					// After arriving, the panel opens for status-2 tasks, or when CanOpenPanel
					// still allows it for the first target.
					if (taskInfo.status == 2 || CanOpenPanel(taskDetail.target[0]))
					{
						ManagerTemplate<UIManager>.instance.ShowUIPanel(funcData.uiName, true, funcData.funName, 0, null, 100);
					}
				}
			});
		}
		else
		{
			
			ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(taskDetail.deliveryTarget.npcId);
		}
	}

	/// <summary>
	/// Dungeon scenes are those whose sceneType lies in 1000 to 2000, both ends inclusive.
	/// </summary>
	private bool IsInDungeon()
	{
		Config.SceneTemplate info = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo();
		return info.sceneType >= 1000 && info.sceneType <= 2000;
	}

	/// <summary>
	/// Guides to TaskList[0], the top of the sort order; an empty list does nothing.
	/// </summary>
	public void GuideToCurrentTaskTarget()
	{
		if (TaskList.Count == 0)
		{
			return;
		}
		GuideToTaskTarget(TaskList[0].id);
	}

	/// <summary>
	/// Activates the task and hands the reward step to the delivery NPC or to the task panel, by
	/// the config's deliveryWay; any other way does nothing.
	/// </summary>
	private void OnReqGuideRewardTask(params object[] args)
	{
		long taskID = (long)args[0];
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = taskID;
		NetProtocol.TaskInfo taskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(taskID);
		Config.Taskcfg taskDetail = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfo.tid);

        if (taskDetail.deliveryWay == "npc")
        {
			ToNpc(taskDetail, taskInfo);
        }
        else if (taskDetail.deliveryWay == "panel")
        {
			// Computes the panel tab from the task type: type 1 gives 0, and types 2 and up keep
			// their own number. For example, type 4 becomes 3 and then 4.
			int value = taskInfo.type - 1;
			if (value >= 1)
				value++;
			facade.SendNotification("SHOW_TASK_PANEL", value.ToString());
        }
	}

	/// <summary>
	/// Status 1 handler; all the work happens in GuideToTaskTarget.
	/// </summary>
	private void OnReqGuideContinueTask(params object[] args)
	{
		long taskID = (long)args[0];
		GuideToTaskTarget(taskID);
	}

	/// <summary>
	/// Activates the task, then guides to the accept NPC only when accessWay is "npc". Other ways
	/// return after setting the active id.
	/// </summary>
	private void OnReqGuideAcceptTask(params object[] args)
	{
		DaltaVo.LogError("OnReqGuideAcceptTask",string.Empty);
		long taskID = (long)args[0];
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = taskID;
		NetProtocol.TaskInfo taskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(taskID);
		Config.Taskcfg taskDetail = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfo.tid);
		if (taskDetail.accessWay != "npc")
		{
			return;
		}
		int mapId = taskDetail.accessTarget.sceneId;
		if (MapSceneManager.curMapID != mapId)
		{
			ManagerTemplate<PathGuideManager>.instance.GuideTo(mapId, delegate
			{
				Config.UiFunS funcData = taskDetail.openFunction;
				if (funcData.uiName != "null")
				{
					ManagerTemplate<UIManager>.instance.ShowUIPanel(funcData.uiName, true, funcData.funName, 0, null, 100);
				}
			});
		}
		else
		{
			ManagerTemplate<NpcManager>.instance.GuideToNpcNearPos(taskDetail.accessTarget.npcId);
		}
	}

	public TaskTalkData GetTalkData(int talkID, int index)
	{
		return taskTalkTpl.data.Find((TaskTalkData e) =>
		{
			return e.talkId == talkID && e.index == index;
		});
	}

	//点击游戏主场景内容时，取消任务导航
	private void OnUserInputCancelActiveTask(params object[] args)
	{
		// Goes through the setter, so inside a dungeon this clear is ignored and the active task
		// stays set.
		ActiveTaskID = 0;
	}

	private void OnGetDailyTaskList(params object[] args)
	{
		// Payload is the second event argument; the task panel, if open, refreshes its type-2
		// section, and the vitality red dot is re-evaluated.
		this.mDailyTaskInfoResp = (args[1] as NetProtocol.DailyTaskInfoResp);
		NewTask newTask = (NewTask)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel");
		if (newTask != null)
		{
			newTask.updateBangHuiTask();
		}
		EventManager.instance.DispatchEvent(ManagerTemplate<RewardManager>.instance, "VITALITY_SHOW_RED");
	}

	public NetProtocol.DailyTaskInfoResp GetBangHuiTaskData()
	{
		return this.mDailyTaskInfoResp;
	}

	/// <summary>
	/// True while the reply's finish_times is below max_times; false before any reply has arrived.
	/// </summary>
	public bool isCanPlayTaskBangHuiInfo()
	{
		if (mDailyTaskInfoResp == null)
		{
			return false;
		}
		return this.mDailyTaskInfoResp.finish_times < this.mDailyTaskInfoResp.max_times;
	}

	public NetProtocol.TaskInfo getBangHuiTaskInfo()
	{
		return this.mBangHuiTaskInfo;
	}

	/// <summary>
	/// Applies a full, add, modify or delete update to the task store. It then rebuilds and sorts
	/// TaskList and notifies the open panel and listeners.
	/// </summary>
	private void OnGetTaskList(params object[] args)
	{
		bool isNeedUpdateBandHui = false;
		bool isNeedUpdateMainTask = true;
		bool isUpdateMainTask = false;

		// The counter fields are overwritten from every reply, including deletes, before the list
		// is applied.
		NetProtocol.TaskListResp task_list = args[1] as NetProtocol.TaskListResp;
		this.DailyTaskCounts = task_list.day_count;
		this.MaxDailyTaskCounts = task_list.max_count;
		this.HasBuyDailyCount = task_list.buy_count;
		this.DailyTaskMaxBuyTimes = task_list.max_buy_count;
		Global.DataUpdate updateType = (Global.DataUpdate)task_list.type;
		switch (updateType)
		{
		// A full update replaces the dictionary. The type-2 field is only overwritten when the
		// list contains a type-2 task, so an earlier one survives otherwise.
		case Global.DataUpdate.All:
			taskDataDict = new Dictionary<long, NetProtocol.TaskInfo>();
			foreach (NetProtocol.TaskInfo task in task_list.list)
			{
				if (task.type == 2)
				{
					mBangHuiTaskInfo = task;
				}
				else
				{
					taskDataDict.Add(task.id, task);
				}
			}
			break;
		// Adds and modifies share one path. New ids are inserted and known ids replaced, and any
		// replacement clears isNeedUpdateMainTask, so the panel skips UpdateView for that reply.
		case Global.DataUpdate.Add:
		case Global.DataUpdate.Modify:
			foreach (NetProtocol.TaskInfo task in task_list.list)
			{
				if (task.type == 1)
				{
					isUpdateMainTask = true;
				}
				if (task.type == 2)
				{
					mBangHuiTaskInfo = task;
					isNeedUpdateBandHui = true;
				}
				else if (!taskDataDict.ContainsKey(task.id))
				{
					taskDataDict.Add(task.id, task);
				}
				else
				{
					taskDataDict[task.id] = task;
					isNeedUpdateMainTask = false;
				}
			}
			break;
		// Deleting an unknown id is harmless; a type-2 entry in the list clears the separate field
		// regardless of its id.
		case Global.DataUpdate.Delete:
			foreach (NetProtocol.TaskInfo task in task_list.list)
			{
				if (task.type == 2)
				{
					mBangHuiTaskInfo = null;
					continue;
				}
				if (taskDataDict.ContainsKey(task.id))
				{
					taskDataDict.Remove(task.id);
				}
			}
			break;
		}
		// A fresh list each time, so callers holding the old TaskList keep a snapshot that no
		// longer changes.
		TaskList = new List<NetProtocol.TaskInfo>(taskDataDict.Values);
		if (TaskList.Count > 1)
		{
			// Each side starts at 1000000, loses 10000 for type 1, 1000 for status 2, and 1 if it
			// has the smaller tid (the right side gets the 1 on ties); the lower score sorts
			// first.
			TaskList.Sort(delegate(NetProtocol.TaskInfo left, NetProtocol.TaskInfo right)
			{
				int min1 = 1000000;
				int min2 = 1000000;

				if (left.type == 1)
					min1 -= 10000;
				if (left.status == 2)
					min1 -= 1000;
				if (right.type == 1)
					min2 -= 10000;
				if (right.status == 2)
					min2 -= 1000;
				// Example: left type 1 status 0 tid 5 scores 990000, right type 4 status 2 tid 3
				// scores 998999, so the main task precedes the finished one.
				if (left.tid < right.tid)
					min1 -= 1;
				else
					min2 -= 1;

				if (min1 > min2)
				{
					return 1;
				}
				else if (min1 == min2)
				{
					return 0;
				}
				else
				{
					return -1;
				}
			});
		}
        {
			NewTask newTask = (NewTask)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Task/NewTaskPanel");
			if (newTask != null)
			{
				if (isNeedUpdateMainTask)
				{
					newTask.UpdateView();
				}
			}
			if (newTask != null)
			{
				if (isNeedUpdateBandHui)
				{
					newTask.updateBangHuiTask();
				}
			}
			EventManager.instance.DispatchEvent(EventManager.instance, "UPDATE_TASK_LIST");
			// The shortcut refresh fires for every delete, full and modify reply. For adds it
			// fires only when a type-1 or type-2 task arrived.
			if (updateType == Global.DataUpdate.Delete || updateType == Global.DataUpdate.All ||
				updateType == Global.DataUpdate.Modify || isUpdateMainTask || isNeedUpdateBandHui)
			{
				EventManager.instance.DispatchEvent(EventManager.instance, "ACTIVE_SHOURTCUT_INFO", true);
			}
			EventManager.instance.DispatchEvent(ManagerTemplate<RewardManager>.instance, "VITALITY_SHOW_RED");
		}
	}
		
	/// <summary>
	/// Returns true whenever finish_times differs from max_times; active_times is a local fixed at
	/// 0 and does not change the result.
	/// </summary>
	public bool IsHaveBangHuiRed()
	{
		if (mDailyTaskInfoResp == null)
		{
			return false;
		}
		int active_times = 0;
		if (active_times > 0 || mDailyTaskInfoResp.finish_times != mDailyTaskInfoResp.max_times)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when any type-4 task in the list has status 2; an empty list gives false.
	/// </summary>
	public bool IsHaveTaskReward()
	{
		List<NetProtocol.TaskInfo> tasks = ManagerTemplate<TaskManager>.instance.FindTaskFromType(4);
		if (tasks != null && tasks.Count > 0)
		{
			for (int i = 0; i < tasks.Count; i++)
			{
				if (tasks[i].status == 2)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Prefers the main task; otherwise the first sorted task is returned unless it is type 3, in
	/// which case null comes back. Unlike FindValidTaskFromMain it leaves the active id unchanged.
	/// </summary>
	public NetProtocol.TaskInfo FindValidMainInfoTask()
	{
		NetProtocol.TaskInfo taskInfo = FindMainTask();//主线任务
		if (taskInfo != null)
		{
			return taskInfo;
		}
		NetProtocol.TaskInfo taskInfo1 = FindFromTaskList();//第一个任务
		if (taskInfo1 != null && taskInfo1.type != 3)
		{
			return taskInfo1;
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Sets the active id as a side effect: to the main task, to the first non-type-3 task, or to
	/// 0. The zero is ignored inside a dungeon.
	/// </summary>
	public NetProtocol.TaskInfo FindValidTaskFromMain()//查找有效任务
	{
		NetProtocol.TaskInfo mainTask = FindMainTask();//主线任务
		if (mainTask != null)
		{
			ActiveTaskID = mainTask.id;
			return mainTask;
		}
		NetProtocol.TaskInfo task = FindFromTaskList();//第一个任务
		if (task != null && task.type != 3)
		{
			ActiveTaskID = task.id;
		}
		else
		{
			ActiveTaskID = 0;
		}
		// The return value is the main-task lookup, so it is null whenever the fallback branch
		// chose the active task.
		return mainTask;
	}

	/// <summary>
	/// Null for an empty list, otherwise the top entry of the sort order.
	/// </summary>
	private NetProtocol.TaskInfo FindFromTaskList()
	{
		if (TaskList.Count == 0)
		{
			return null;
		}
		return TaskList[0];
	}

	/// <summary>
	/// First status-2 task in sort order, or null.
	/// </summary>
	public NetProtocol.TaskInfo GetCompleteTask()
	{
		foreach (NetProtocol.TaskInfo task in this.TaskList)
		{
			if (task.status == 2)
			{
				return task;
			}
		}
		return null;
	}
	//获取当前有效任务的信息
	public Config.Taskcfg GetActiveTaskDetail()
	{
		// Null when no task is active or the active id no longer resolves; otherwise the config of
		// that task's tid.
		if (ActiveTaskID == 0)
		{
			return null;
		}
		NetProtocol.TaskInfo taskInfo = ManagerTemplate<TaskManager>.instance.getTaskInfo(ActiveTaskID);
		if (taskInfo == null)
		{
			return null;
		}
		return ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfo.tid);
	}
	//获取某个任务的信息
	public Config.Taskcfg GetTaskDetail(int taskID)
	{
		// Linear search over the whole config table by id; null when absent. The long overload
		// below compares the same field against a long.
		return this.Tasktpl.data.Find((Taskcfg e) => e.id == taskID);
	}
	public Config.Taskcfg GetTaskDetail(long taskID)
	{
		return this.Tasktpl.data.Find((Taskcfg e) => e.id == taskID);
	}
	//获取追踪的怪物配置信息
	public SceneMon GetTaskTargetMonsterData()
	{
		SceneMon monsterData = null;
		// Only types 3, 1 and 4 yield scene-monster data for the current map; any other target
		// type, or no active task, returns null.
		NetProtocol.TaskInfo taskInfo = getTaskInfo((int)ActiveTaskID);
		if (taskInfo == null)
		{
			return monsterData;
		}
		Config.Taskcfg taskDetail = GetTaskDetail((int)taskInfo.tid);
		int targetType = taskDetail.target[0].type;
		if (targetType == 3) //SpecifyMonsterAssigned
		{
			monsterData = ManagerTemplate<MapSceneManager>.instance.GetSceneMonsterInfo(taskDetail.target[0].id, MapSceneManager.curMapID);
		}
		else if (targetType == 1 ||
			targetType == 4)
		{
			monsterData = ManagerTemplate<MapSceneManager>.instance.GetDropItemMonster(taskDetail.target[0].id, MapSceneManager.curMapID);
		}
		return monsterData;
	}

	/// <summary>
	/// Checks the dictionary first and then the separate type-2 task, so every task the manager
	/// knows resolves through this one method.
	/// </summary>
	internal NetProtocol.TaskInfo getTaskInfo(long taskID)
	{

		if (taskDataDict.ContainsKey(taskID))
		{
			return taskDataDict[taskID];
		}
		if (mBangHuiTaskInfo != null && mBangHuiTaskInfo.id == taskID)
		{
			return mBangHuiTaskInfo;
		}
		return null;
	}

	/// <summary>
	/// A new wrapper is built per call; nothing is cached.
	/// </summary>
	public TaskTargetData getTaskTargetData(Config.TaskTarget info)
	{
		return new TaskTargetData(info);
	}

	/// <summary>
	/// True only for an active, in-progress (status 1) task whose first target is type 1, 3 or 4,
	/// the same types OnArrivedPosition answers with a skill notification.
	/// </summary>
	internal bool IsTaskAutoAttack()
	{
		if (ActiveTaskID == 0)
		{
			return false;
		}
		if (ActiveTaskInfo == null || ActiveTaskInfo.status != 1)
		{
			return false;
		}
		Config.Taskcfg taskDetail = GetTaskDetail((int)ActiveTaskInfo.tid);
		int taskTargettype = taskDetail.target[0].type; //自动战斗类型
		if (taskTargettype == 3 ||
			taskTargettype == 4 ||
			taskTargettype == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Re-dispatches the reward guide event for the active task once its status is 2. An active id
	/// that no longer resolves is reported to the error log instead.
	/// </summary>
	public void CheckToRewardTask()
	{
		DaltaVo.LogError("CheckToRewardTask",string.Empty);
		if (ActiveTaskID == 0)
		{
			return;
		}
		if (ActiveTaskInfo == null)
		{
			ErrorLogManager.instance.SendErrorLog("----task manager----CheckToRewardTask-------ActiveTaskInfo==null---------");
			return;
		}
		if (ActiveTaskInfo.status != 2)
		{
			return;
		}

		EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "GUIDE_REWARD_TASK", ActiveTaskInfo.id);
	}

	/// <summary>
	/// Returns tasks whose relevant NPC and scene match, by status. Status 0 matches the accept NPC
	/// unless access is "auto", and status 2 matches the delivery NPC unless delivery is "auto".
	/// </summary>
	public List<NetProtocol.TaskInfo> GetTaskInfoByNpc(int sceneID, int npcDocID)
	{
		return this.TaskList.FindAll((NetProtocol.TaskInfo e) =>
		{
			Config.Taskcfg taskDetail = GetTaskDetail((int)e.tid);
			switch (e.status)
			{
			case 0:
				if (taskDetail.accessWay == "auto")
				{
					return false;
				}
				else
				{
					return taskDetail.accessTarget.npcId == npcDocID && taskDetail.accessTarget.sceneId == sceneID;
				}
			case 1:
				bool isTaskNpc = false;
				if (taskDetail.accessWay == "npc")
				{
					isTaskNpc = taskDetail.accessTarget.npcId == npcDocID && taskDetail.accessTarget.sceneId == sceneID;
				}
				// For status 1 the delivery check runs after the access check and replaces its
				// result, so a task using NPCs for both ways matches only its delivery NPC.
				if (taskDetail.deliveryWay == "npc")
				{
					isTaskNpc = taskDetail.deliveryTarget.npcId == npcDocID && taskDetail.deliveryTarget.sceneId == sceneID;
				}
				return isTaskNpc;
			case 2:
				if (taskDetail.deliveryWay == "auto")
				{
					return false;
				}
				else
				{
					return taskDetail.deliveryTarget.npcId == npcDocID && taskDetail.deliveryTarget.sceneId == sceneID;
				}
			default:
				return false;
			}
		});

	}

	/// <summary>
	/// 是否在任务状态
	/// </summary>
	/// <returns>The in task.</returns>
	public bool IsInTask()
	{
		return ManagerTemplate<TaskManager>.instance.ActiveTaskID > 0;
	}

	/// <summary>
	/// Gets the type of the task target.TaskManager.instance.ActiveTaskInfo
	/// </summary>
	/// <returns>The task target.</returns>
	/// <param name="taskTarget">Task target.</param>
	/// <param name="curTaskInfo">Current task info.</param>
	public string GetTaskTargetInfo(Config.TaskTarget taskTarget, NetProtocol.TaskInfo curTaskInfo)
	{
		string targetStr = string.Empty;
		// Builds a localised description keyed "task_target" plus the target type. Most cases fill
		// in a coloured name and a progress string from the task's first target; unknown types use
		// the config's client text as is.
		switch (taskTarget.type)
		{
		// Type 1 uses the plain goods name with no localised template and no progress.
		case 1:
			string goodsName = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(taskTarget.id).goodsName;

			targetStr += goodsName;
			break;
		case 2:
			targetStr += OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(ManagerTemplate<NpcManager>.instance.getNpcData(taskTarget.id).npcName) });
			break;
		case 3:
			MonData monster = ManagerTemplate<MonsterManager>.instance.getMonsterData(taskTarget.id);
			string monsterName = string.Empty;
			if (monster != null)
			{
				monsterName = monster.name;
			}
			// A monster id with no data still formats, with an empty coloured name.
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(monsterName),
				GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
			});
			break;
		case 4:
			// A missing goods config leaves the string empty, which is still wrapped in the
			// default colour at the end.
			Config.Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(taskTarget.id);
			if (goodsCfg == null)
			{
				break;
			}
			goodsName = goodsCfg.goodsName;
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(goodsName),
				GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
			});
			break;
		case 5:
			// Dungeon-style targets resolve the target id to a dungeon scene and show that scene's
			// name.
			SceneTemplate mapInfo = ManagerTemplate<MapSceneManager>.instance.getMapInfo(ManagerTemplate<DungeonManager>.instance.GetDungeonSceneID(taskTarget.id));
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(mapInfo.sceneName)
			});
			break;
		case 6:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(GetDonateWay(taskTarget.id)),    GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 7:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] {        GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum), FillTargetColor(GetDonateWay(taskTarget.id)) });
			break;
		case 8:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] {       GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 49:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
			});
			break;
		case 50:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
			});
			break;
		case 9:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 10:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 11:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 12:
			// Types 12 and 15 pass no arguments, so their template is shown without substitutions.
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { });
			break;
		case 13:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 14:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
		case 15:
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { });
			break;
		case 16://全服首次通关副本
			SceneTemplate mapInfo2 = ManagerTemplate<MapSceneManager>.instance.getMapInfo(ManagerTemplate<DungeonManager>.instance.GetDungeonSceneID(taskTarget.id));
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(mapInfo2.sceneName)
			});
			break;
		case 17://动态活动副本
			SceneTemplate mapInfo3 = ManagerTemplate<MapSceneManager>.instance.getMapInfo(ManagerTemplate<DungeonManager>.instance.GetDungeonSceneID(taskTarget.id));
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(mapInfo3.sceneName)
			});
			break;
		case 18://资源副本
			SceneTemplate mapInfo4 = ManagerTemplate<MapSceneManager>.instance.getMapInfo(ManagerTemplate<DungeonManager>.instance.GetDungeonSceneID(taskTarget.id));
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(mapInfo4.sceneName)
			});
			break;
		case 19://衲汉副本进度
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(taskTarget.id.ToString())
			});
			break;
        case 20://每日首次免费t后锻(dest-src)       14014 850000106  850001106
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
                {
                    GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
                });
            break;
        case 21://身上一定物品
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(ManagerTemplate<ItemManager>.instance.GetGoodsCfg(taskTarget.id).goodsName) });
            break;
        case 22://交物品
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(ManagerTemplate<ItemManager>.instance.GetGoodsCfg(taskTarget.id).goodsName) });
            break;
        case 23://主动技能到x级
		{
            SkillGroup nSkillGroup = ManagerTemplate<SkillManager>.instance.GetSkillGroup(taskTarget.id, PlayerManager.me.career);
            // Skill targets show the configured dest level rather than live progress; the passive
            // case below shows dest minus one.
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(ManagerTemplate<SkillManager>.instance.GetSkillCfg(nSkillGroup.skillId).name), FillProcessColor(taskTarget.dest.ToString()) });
            break;
		}
        case 24://被动技能到x级
		{
            SkillGroup nSkillGroup = ManagerTemplate<SkillManager>.instance.GetSkillGroup(taskTarget.id, PlayerManager.me.career);
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(ManagerTemplate<SkillManager>.instance.GetSkillCfg(nSkillGroup.skillId).name), FillProcessColor((taskTarget.dest - 1).ToString()) });

            break;
		}
        case 25:// 骑乘坐骑等级达到x级        14006 6006007
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(curTaskInfo.target[0].destnum.ToString()) });
            break;

        case 26:// 根据等级拥有x坐骑       14006 6006007
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { FillTargetColor(curTaskInfo.target[0].destnum.ToString()) });
            break;
        case 27:// 拥有任意阶跑男            14024  0
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 28:// XX副本通关y次        14013 80000001   2      1154010
            
			SceneTemplate mapInfoTask28=ManagerTemplate<MapSceneManager>.instance.getMapInfo(ManagerTemplate<DungeonManager>.instance.GetDungeonSceneID(taskTarget.id));
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
			{
				FillTargetColor(mapInfoTask28.sceneName),	GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
			});

            break;
        case 29:// 锻造等级x装备处于y品质  14034   16010001
		{
            // The id packs two numbers: id 30005 gives itemId 5 from the remainder and quality 3
            // from the quotient.
            int itemId = taskTarget.id % 10000;
            int itemQualityId = taskTarget.id / 10000;

            string itemQuality = ManagerTemplate<ItemManager>.instance.GetColorDesc(itemQualityId);

            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { itemId.ToString(), itemQuality.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
		}
        case 30://X级强化成功y次  14027  250     1
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 31://拥有x阶坐骑 14033  1
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { ManagerTemplate<MountManager>.instance.GetMountNameByLevel(taskTarget.id), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 32://骑乘坐骑达到x阶坐骑     14006   6006005
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { ManagerTemplate<MountManager>.instance.GetMountNameByLevel(taskTarget.id), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });

            break;
		case 33://玩家升到x级  14014 N/A	N/A
			targetStr = OTManager.Get("task_target" + taskTarget.type, new string[]
				{
					taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum)
				});
            break;
        case 34://战力达到x	14004	1000    N/A
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.dest.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 35://帮会等级达到x etype = 14023 剧情使用，未知  101   N/A
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 36://等级达到x后开后使用        14025  5      N/A        等级开放的功能UI
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 37://物资达到    14001    1000	N/A
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;

        case 38://戒指达到xx级，已学会xx阶技能     14030   109     8        11001
            // Shows the target id minus one alongside the progress.
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { (taskTarget.id - 1).ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
		case 39:// 14054 // 充值功能提示框 优惠特权
			targetStr = OTManager.Get ("task_target" + taskTarget.type, new string[]  { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
			break;
        case 40://完成每日任务xx次       14052   2   N/A       每日任务完成次数                每日任务完成次数   U002380107(捐献）
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] {  GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 41://提交物品           14022  28  5      相应材料UI        提交物品             dest = npc id
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] {  GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 42://神魂达到xx等级       14009  2      X       N/A         神魂UI         神魂达到xx等级
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 43://激活x个英雄 14055  2      1       N/A         激活X个英雄 dest = 此英雄 id 用于客户端自己打开指定英雄界面
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 44://膜拜战神//天空之城：活动ID   14057    101     FALSE       N/A         膜拜战神
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 45://穿戴xx神魔装备件数达到      14053   A2A3B3B1B2  2       N/A         穿戴神魔装备件数，10850001131A~  108 神魂类型， 5000 恒星等级 , 1 1件 -1 背包  1131~1134 ststud ，地下城难度: 1-简单，2-普通，3-困难
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 46://帮会x等级
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;
        case 47://拥有xx品质的锻造装备yy件        14051   橙武器件	5	N/A		拥有橙武器件数
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { ManagerTemplate<ItemManager>.instance.GetColorDesc(taskTarget.id), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;

        case 48://预留一个协议	预留一个协议	预留一个协议	N/A		预留一个协议
            targetStr = OTManager.Get("task_target" + taskTarget.type, new string[] { taskTarget.id.ToString(), GetTaskProcess(curTaskInfo.target[0].srcnum, curTaskInfo.target[0].destnum) });
            break;

        default:
            targetStr = taskTarget.client;
            break;
		}
        // Every branch, including the empty and default ones, is wrapped in the default colour
        // span.
        return FillDefaultColor(targetStr);
	}

    /// <summary>
    //任务目标描述 白色
    /// </summary>
    /// <param name="text">Body.</param>
    private string FillDefaultColor(string text)
    {

        // Nested Fill spans inside text end before this outer span does, so inner colours revert
        // to this one.
        return TASK_STATE_ACCESS_COLOR + text + "[-]";
    }

    /// <summary>
    //目标名称 绿色
    /// </summary>
    /// <param name="target">Target.</param>
    private string FillTargetColor(string target)
    {

        return "[33df2a]" + target + "[-]";
    }

    /// <summary>
    //任务进度 灰色
    /// </summary>
    /// <param name="process">Process.</param>
    private string FillProcessColor(string process)
    {
        return "[C4BBB1]" + process + "[-]";
    }

    /// <summary>
    /// Flag对应颜色
    /// </summary>
    /// <param name="status">Status.</param>
    public string GetTextColor(byte status)
    {
        // Status 1 maps to the access colour, 2 to finish, 4 to can't-access and 0 to none; any
        // other status gives an empty string.
        switch (status)
        {
        case 1:
            return TASK_STATE_ACCESS_COLOR;

        case 4:
            return TASK_STATE_CANT_ACCESS_COLOR;

        case 2:
            return TASK_STATE_FINISH_COLOR;

        case 0:
            return TASK_STATE_NONE_COLOR;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取任务进度
    /// </summary>
    /// <returns>The task process.</returns>
    /// <param name="curNum">Current number.</param>
    /// <param name="destNum">Destination number.</param>
    private string GetTaskProcess(int curNum, int destNum)
    {
        // Formats current and target counts through the shared "task_target_process" template,
        // then colours the result.
        return FillProcessColor(OTManager.Get("task_target_process", new string[] { curNum.ToString(), destNum.ToString() }));
    }

    /// <summary>
    /// 获取任务提交物资的途径
    /// </summary>
    /// <returns>The province donate way.</returns>
    private string GetDonateWay(int way)
    {

        // Casts the raw target id; values outside 1 to 3 reach the default branch and produce an
        // empty name.
        return GetDonateWay((DonateTaskWay)way);
    }
	/// <summary>
	/// 捐赠物品为贡献值的get
	/// </summary>
	/// <returns>捐赠方式方式 1 黑铁 2金币 3元宝</returns>
    private string GetDonateWay(DonateTaskWay way) {

        // Returns the fixed label for each enum member, or an empty string for an unlisted value.
        string donateWay = string.Empty;
        switch (way)
        {
        case DonateTaskWay.Material:
            donateWay = "黑铁";
            break;
        case DonateTaskWay.Gold:
            donateWay = "元宝";
            break;
        case DonateTaskWay.Coin:
            donateWay = "金币";
            break;
        default:
            break;
        }
        return donateWay;
    }
}
