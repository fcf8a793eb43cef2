/*
 * Shows an NPC dialog. _RefreshPanel reads the current NPC template, shows its description, and
 * fills up to PanelType.Length buttons with its functions and then with the NPC's tasks. Clicks
 * come back through NPCMediator to PushBT, which opens a task dialog for IDs in the task range;
 * for any other ID it opens the UI panel that NpcManager maps to the ID. A function described as
 * "none" runs at once instead of being shown as a button.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using PureMVC.Patterns;

public class NpcPanel : Panel
{
	public UILabel DecUI;
	private	int	mMaxBt;
	public ProtalBT[] PanelType = new ProtalBT[4];
	public GameObject posObject;
	public GameObject oldObject;

	private List<TaskInfo> taskInfos = null;

	/// <summary>
	/// Task button i gets event ID 1000000 + i, and PushBT subtracts this base to index taskInfos.
	/// </summary>
	private int taskBaseEventID = 1000000;
	private int maxTaskEvenID;
	
	public void ClosePlane()
	{
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/NpcPanel");
	}

	public void clearEvent()
	{
		SetDec("");
		mMaxBt = 0;
		for(int i=0; i<PanelType.Length; i++)
		{
			PanelType[i].eventID = 0;
			PanelType[i].gameObject.SetActive(false);
		}
		ResetPosBT();
	}

	//NPCMediator 会调到这里
	public new void PushBT(int evenID, NpcFunction nf = null)
	{
		ManagerTemplate<NpcManager>.instance.curEventId = evenID;
		// Task IDs map back by subtracting the base, so 1000002 selects the third task.
		if (evenID >= taskBaseEventID && evenID <= maxTaskEvenID) {
			Facade.Instance.SendNotification("SHOW_TASK_DIALOG",taskInfos[evenID - taskBaseEventID]);
			return;
		}
		string planeName = ManagerTemplate<NpcManager>.instance.getUIString(evenID);
		ManagerTemplate<NpcManager>.instance.CurPlaneName = planeName;
		string extra = "";
		if(nf != null)
		{
			extra = nf.extra.ToString();
		}
        ManagerTemplate<UIManager>.instance.ShowUIPanel(planeName,true,extra,0,null,100);

        Panel panel = ManagerTemplate<UIManager>.instance.getPanel(planeName);
		if( panel ) {
            panel.updateData(evenID);
		}
	}

	protected override void _Dispose()
	{
        ManagerTemplate<NpcManager>.instance.ClearNpc();
	}

	public override void _RefreshPanel()
	{
        setPanel(ManagerTemplate<NpcManager>.instance.getNpcTemplate());
	}
	
	void setPanel(NpcTemplate te)
	{
		if(te == null)
			return;
		
		clearEvent();
		SetDec(te.decription);
		
		for(int i=0; i<te.npcFunction.Count; i++)
		{
			NpcFunction nf = te.npcFunction[i];
			// A "none" function opens its panel immediately and ends filling, so later functions
			// and all tasks are not listed.
			if(nf.dec == "none")
			{
				PushBT(nf.functionId,nf);
				return;
			}
			setBT(nf.functionId,nf.dec);
		}
		
		//取得该NPC的任务信息
		taskInfos = ManagerTemplate<TaskManager>.instance.GetTaskInfoByNpc((int)MapSceneManager.curMapID, te.npcDocId);
		for(int i = 0; i < taskInfos.Count; i++)
		{
			Taskcfg taskDetail = ManagerTemplate<TaskManager>.instance.GetTaskDetail((int)taskInfos[i].tid);
			setBT(taskBaseEventID + i, taskDetail.name);
		}
		maxTaskEvenID = taskBaseEventID + taskInfos.Count;

		// A single shown button moves to posObject's position; ResetPosBT, called from clearEvent,
		// restores it from oldObject on the next fill.
		if(mMaxBt == 1)
		{
			PanelType[0].gameObject.transform.localPosition = posObject.transform.localPosition;
		}
	}
	
	/// <summary>
	/// Slots past the array are ignored; mMaxBt counts the buttons actually shown.
	/// </summary>
	void setBT(int num,int eventID ,string keyName)
	{
		if(num >= PanelType.Length)
			return;
		PanelType[num].eventID = eventID;
		PanelType[num].text.text = keyName;
		PanelType[num].gameObject.SetActive(true);
		mMaxBt++;
	}
	
	/// <summary>
	/// Takes the first slot whose eventID is 0, so clearEvent must run first; when every slot is
	/// taken, the entry is dropped.
	/// </summary>
	void setBT(int eventID ,string keyName)
	{
		for(int i=0; i<PanelType.Length; i++)
		{
			if(PanelType[i].eventID == 0)
			{
				setBT(i,eventID,keyName);
				return;
			}
		}
	}
	
	void SetDec(string dec)
	{
		// Empty or null text keeps the previous description, so clearEvent's SetDec("") leaves the
		// old text in place; '#' in text becomes a line break.
		if(dec == "" || dec == null)
			return;
		DecUI.text = dec.Replace("#","\n");
	}
	
	void ResetPosBT()
	{
		PanelType[0].gameObject.transform.localPosition = oldObject.transform.localPosition;
	}

}
