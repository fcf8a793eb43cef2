/*
 * Builds a grid of skill slot widgets from a template once and holds the skills those slots
 * display, indexed by pos_id − 1. Build must run before RefreshSkillList or FillSkillList, because
 * both return without change until then. Only FillSkillList redraws the slots after placing
 * skills. Neither method clears slots whose skill is missing from the source.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;


public class UISkillStorage : MonoBehaviour {
    public GameObject template;
    public UIGrid slotgrid;
    public UIPanel container;
    public UIScrollView scrollview;

    private bool isBuilt = false;
    private int maxSkillCount = 10;

    private List<GameSkill> mSkills = new List<GameSkill>();
    public List<UISkillSlot> slotlist = new List<UISkillSlot>();

    /// <summary>
    /// Pads the list to maxSkillCount entries so every slot index can be read or written.
    /// </summary>
    public List<GameSkill> skills {
        get {
            while (mSkills.Count < maxSkillCount)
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
    /// Indices outside 0 to maxSkillCount − 1 store nothing and return the passed skill; a pos_id
    /// of 0 maps to −1 and is ignored.
    /// </summary>
    public GameSkill Replace(int slot, GameSkill skill) {
        if (slot >= 0 && slot < maxSkillCount)
        {
            GameSkill old = skills[slot];
            mSkills[slot] = skill;
            return old;
        }
        else
            return skill;
    }

    /// <summary>
    /// 初始化,精灵填充背包大小
    /// </summary>
    /// <param name="size"></param>
    public void Build(int size) {
        // Runs only once; size replaces the default of 10 as the slot count.
        if (!isBuilt)
        {
            maxSkillCount = size;

            if (template != null)
            {
                for (int i = 0; i < maxSkillCount; i++)
                {
                    if (template.layer != container.gameObject.layer)
                    {
                        // Clones take the template's layer, so the template is moved to the
                        // container's layer before cloning.
                        template.layer = container.gameObject.layer;
                    }
                    GameObject item = NGUITools.AddChild(slotgrid.gameObject, template);
                    UISkillSlot info = item.GetComponent<UISkillSlot>();
                    if (info != null)
                    {
                        info.skillStorage = this;
                        info.slot = i;
                        slotlist.Add(info);
                    }

                    // The first slot starts selected.
                    if (i == 0)
                    {
                        info.skillSelectToggle.value = true;
                    }
                }

                isBuilt = true;
                slotgrid.Reposition();
            }
        }
    }

    public void RefreshSkillList() {
        if (isBuilt)
        {
            //rebuild skilllist
            foreach (GameSkill skill in SkillManager.instance.OwnSkills.Values) {
                Replace(skill.mskillinfo.pos_id - 1, skill);
            }
        }
        else
            return;
    }
    //skilllist.pos_id start at 1
    // genskill display list from 0
    public void FillSkillList(List<GameSkill> skilllist)
    {
        if (isBuilt)
        {
            foreach (GameSkill skill in skilllist)
            {
                Replace(skill.mskillinfo.pos_id - 1, skill);
            }
            foreach (UISkillSlot slot in slotlist) {
                slot.UpdateSlotContent();
            }
        }
        else
            return;
    }
}
