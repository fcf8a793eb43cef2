using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;

/// <summary>
/// Root of UI/Prefab/SkillNew/SkillPanel_new: the storage shows the career's skills of the server's
/// list (SkillManager.OwnSkills, by pos_id), the stage page the chosen one's next stage, a pressed
/// slot ("SKILL_SELECT_SLOT") is the selected one, and btnUpLV levels up the skill of the selected
/// slot (the first by default), or activates it (14007) while it is not learned yet.
/// </summary>
public class SkillPanel : MonoBehaviour
{
	public UISkillStorage storage;
	public SkillUpStageInfo upStageInfo;
	public UISkillEquip skillEquip;
	public UIButton btnUpLV;
	public int slotNum = 4;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnUpLV).onClick = OnClickbtnUpLV;
		EventManager.instance.AddEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", OnSkillUpdate);
		EventManager.instance.AddEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_INFO_UPDATE", OnSkillUpdate);
		storage.Build(slotNum);
		Facade.Instance.RegisterMediator(new SkillPanelMediator(this));
		Facade.Instance.SendNotification(SkillCommand.NAME, null, "SKILL_LIST");
	}

	void OnDestroy()
	{
		Facade.Instance.RemoveMediator(SkillPanelMediator.NAME);
		EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", OnSkillUpdate);
		EventManager.instance.RemoveEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_INFO_UPDATE", OnSkillUpdate);
	}

	void OnSkillUpdate(params object[] args)
	{
		storage.FillSkillList(new List<GameSkill>(ManagerTemplate<SkillManager>.instance.OwnSkills.Values));
		upStageInfo.UpdateUpStageInfo();
		skillEquip.UpdateEquipSkill(new List<GameSkill>(ManagerTemplate<SkillManager>.instance.SetSkills.Values));
	}

	/// <summary>
	/// The pressed slot becomes the selected one, and its skill SkillManager's selected skill (the
	/// one the stage page and the equip slots take).
	/// </summary>
	public void SelectSlot(UISkillSlot slot)
	{
		foreach (UISkillSlot s in storage.slotlist)
			s.skillSelectToggle.value = s == slot;
		ManagerTemplate<SkillManager>.instance.selectedSkill = slot.skill;
		ManagerTemplate<SkillManager>.instance.tempSkill = slot.skill;
		upStageInfo.UpdateUpStageInfo();
	}

	void OnClickbtnUpLV(GameObject go)
	{
		UISkillSlot selected = storage.slotlist.Find(e => e.skillSelectToggle.value);
		if (selected == null || selected.skill == null)
			return;
		if (selected.skill.mskillinfo.status == (byte)NewSkillStudyDialog.SkillStatus.UNKNOW)
		{
			NetProtocol.ActiveSkillReq active = new NetProtocol.ActiveSkillReq();
			active.skill_id = selected.skill.mskillinfo.skill_id;
			Facade.Instance.SendNotification(SkillCommand.NAME, active, "SKILL_ACTIVE");
			return;
		}
		NetProtocol.UplvSkillReq req = new NetProtocol.UplvSkillReq();
		req.skill_id = selected.skill.mskillinfo.skill_id;
		req.equip_ids = new NetProtocol.GidNum[0];
		Facade.Instance.SendNotification(SkillCommand.NAME, req, "SKILL_UP_LV");
	}
}

/// <summary>
/// Hands the open skill panel the slot that was pressed (UISkillSlot's "SKILL_SELECT_SLOT").
/// </summary>
public class SkillPanelMediator : Mediator
{
	public new static string NAME = "SkillPanelMediator";

	public SkillPanelMediator(SkillPanel panel)
		: base(NAME, panel)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "SKILL_SELECT_SLOT" };
	}

	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as SkillPanel).SelectSlot(notification.Body as UISkillSlot);
	}
}
