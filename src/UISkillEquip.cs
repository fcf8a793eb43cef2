/*
 * Holds the equipped skills by slot index and the UI slot widgets that display them. Skills are
 * placed with Replace, either from SkillManager's set skills or from a given list.
 * UpdateEquipSkill also redraws every slot widget. FocusOnSkillSlot unloads a skill from every
 * other slot so it stays in only one slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkillEquip : MonoBehaviour {
    public int maxSkillSlot = 4; //skill equip max = 4
    List<GameSkill> mSkills = new List<GameSkill>();

    public List<UIEquipSkillSlot> equiplist = new List<UIEquipSkillSlot>();

    public List<GameSkill> skills {
        get {
            // Pads to maxSkillSlot + 1 entries, so indices 0 to maxSkillSlot are valid; with the
            // default 4 that is 5 entries.
            while (mSkills.Count <= maxSkillSlot)
                mSkills.Add(null);
            return mSkills;
        }
    }


    public GameSkill GetSkill(int slot) {
        if (slot >= skills.Count)
            return null;
        else
            return mSkills[slot];
    }

    /// <summary>
    /// A slot above maxSkillSlot stores nothing and returns the passed skill, so the caller gets
    /// back what was not placed.
    /// </summary>
    public GameSkill Replace(int slot, GameSkill skill) {
        if (slot <= maxSkillSlot)
        {
            GameSkill old = skills[slot];
            mSkills[slot] = skill;
            return old;
        }
        else
            return skill;
    }
    void Start() {
    }

    public void RefreshEquipSkill() {
        //rebuild skilllist
        foreach (GameSkill skill in SkillManager.instance.SetSkills.Values) {
            // Overwrites slots in place and never clears slots whose skill is no longer set.
            Replace(skill.slot, skill);
        }
    }

    public void UpdateEquipSkill(List<GameSkill>skilllist)
    {
        // Starting from an empty list clears skills that are missing from skilllist; Replace pads
        // the list again through the skills getter.
        mSkills = new List<GameSkill>();
        foreach (GameSkill skill in skilllist) {
            Replace(skill.slot, skill);
        }
        //refresh skill info
        foreach (UIEquipSkillSlot slot in equiplist) {
            slot.UpdateSlotContent();
        }
    }

    public void FocusOnSkillSlot(UIEquipSkillSlot focusslot, GameSkill skill) {
        foreach (UIEquipSkillSlot slot in equiplist) {
            if (slot.EquipSkill != null)
            {
                // Matches skills by config id, so the same skill in any other slot is unloaded.
                if (slot.EquipSkill.skillcfg.id == skill.skillcfg.id && slot != focusslot)
                {
                    slot.UnloadSkill();
                }
            }
        }
    }
}
