/*
 * One equip slot in the skill bar. observedSkill asks skillEquip for the skill at this slot, and
 * UpdateSlotContent caches it in mSkill, changing the icon only when the skill reference changes.
 * A click while SkillManager holds a tempSkill focuses that skill on this slot and sends a load
 * request (type 1) from the skill's pos_id to this slot. UnloadSkill sends type 2 for the cached
 * skill, so mSkill is only current after UpdateSlotContent.
 */
using UnityEngine;

using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class UIEquipSkillSlot : MonoBehaviour  {

	public UISprite icon;
	public byte slot;
	public UIButton btnSlot;

	private GameSkill mSkill;
	public UISkillEquip skillEquip;

	public GameSkill SlotSkill 
	{
		get
		{
			return mSkill;
		}
	}

	protected GameSkill observedSkill
	{
		get
		{
			if(skillEquip!= null)
			{
				return skillEquip.GetSkill(slot);
			}
			return null;
		}
	}

	public GameSkill EquipSkill
	{
		get
		{
			return observedSkill;
		}
	}

	private string emptySpriteName = "JN_BT_3";

	/// <summary>
	/// Without skillEquip, nothing is stored and the given skill is returned.
	/// </summary>
	protected GameSkill Replace(GameSkill skill)
	{
		if(skillEquip != null)
		{
			return skillEquip.Replace(slot,skill);
		}
		return skill;
	}
	
	void Start () 
	{
		Pool.GetComponent<UIEventListener>(btnSlot).onClick = OnClickbtnSlot;
	}

	private void OnClickbtnSlot(GameObject go)
	{
		GameSkill skill = ManagerTemplate<SkillManager>.instance.tempSkill;

		if(skill != null)
		{
				skillEquip.FocusOnSkillSlot(this,skill);

				LoadUnloadSkillReq param =  new LoadUnloadSkillReq(){type = 0x01,skill_pos_type = 0x01,src_pos = skill.mskillinfo.pos_id,dest_pos=slot};
				Facade.Instance.SendNotification(SkillCommand.NAME,param,"EQUIP_SKILL");
		}
		else
		{
			// With no tempSkill, an error is logged and no request is sent.
			DaltaVo.LogError("TempSkill is NULL or need to learn this skill first");
		}
	}

	public void UnloadSkill()
	{
		if(mSkill != null)
		{
			// This uses the cached mSkill, so a skill equipped since the last UpdateSlotContent is
			// not unloaded.
			LoadUnloadSkillReq param =  new LoadUnloadSkillReq(){type = 0x02,skill_pos_type = 0x01,src_pos = mSkill.slot};
			Facade.Instance.SendNotification(SkillCommand.NAME,param,"EQUIP_SKILL");
		}
	}
	
	public void UpdateSlotContent()
	{
		GameSkill skill = observedSkill;
		// This compares references: the same skill object skips the icon update, and null shows
		// the empty sprite.
		if(mSkill != skill)
		{
			mSkill = skill;

			if(mSkill != null)
			{
				if(icon!= null)
				{
					icon.spriteName = mSkill.skillcfg.icon.ToString();
				}
			}else
			{
				if(icon!= null)
				{
					icon.spriteName = emptySpriteName;
				}
			}
		}
	}
}
