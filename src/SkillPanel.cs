using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PrireLin.Managers;

/// <summary>
/// Root of UI/Prefab/SkillNew/SkillPanel_new: the storage shows the career's skills of the server's
/// list (SkillManager.OwnSkills, by pos_id), the stage page the chosen one's next stage, and
/// btnUpLV levels up the skill of the selected slot (the first by default).
/// </summary>
public class SkillPanel : MonoBehaviour
{
	public UISkillStorage storage;
	public SkillUpStageInfo upStageInfo;
	public UIButton btnUpLV;
	public int slotNum = 4;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnUpLV).onClick = OnClickbtnUpLV;
		EventManager.instance.AddEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", OnSkillUpdate);
		EventManager.instance.AddEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_INFO_UPDATE", OnSkillUpdate);
		storage.Build(slotNum);
		Facade.Instance.SendNotification(SkillCommand.NAME, null, "SKILL_LIST");
	}

	void OnDestroy()
	{
		EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", OnSkillUpdate);
		EventManager.instance.RemoveEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_INFO_UPDATE", OnSkillUpdate);
	}

	void OnSkillUpdate(params object[] args)
	{
		storage.FillSkillList(new List<GameSkill>(ManagerTemplate<SkillManager>.instance.OwnSkills.Values));
		upStageInfo.UpdateUpStageInfo();
	}

	void OnClickbtnUpLV(GameObject go)
	{
		UISkillSlot selected = storage.slotlist.Find(e => e.skillSelectToggle.value);
		if (selected == null || selected.skill == null)
			return;
		NetProtocol.UplvSkillReq req = new NetProtocol.UplvSkillReq();
		req.skill_id = selected.skill.mskillinfo.skill_id;
		req.equip_ids = new NetProtocol.GidNum[0];
		Facade.Instance.SendNotification(SkillCommand.NAME, req, "SKILL_UP_LV");
	}
}
