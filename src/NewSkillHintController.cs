/*
 * Shows one new-skill notice at a time, with the skill icon and localized text; further calls
 * queue in WaitingNewSkillList. A click disables the button and plays the description tween,
 * OnNewSkillDesFinish plays the hint tween, and OnNewSkillAniFinish hides the object. It then
 * shows the next queued skill or, with none left, removes the button and cover and invokes
 * OnShowNewSkillFinish. FunctionOpenController reads isShowing to hold its unlock notices
 * meanwhile.
 */
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using UnityEngine;

public class NewSkillHintController : MonoBehaviour
{
    public UISprite spNewSkillIcon;
    public UIButton btnNewSkillHint;
    public UILabel txtNewSkillHint;
    public GameObject cover;
    public UIPlayTween twNewSkillDesc;
    public UIPlayTween twNewSkillHint;

    private List<GameSkill> WaitingNewSkillList = new List<GameSkill>();
    /// <summary>
    /// Starts as a fresh GameSkill, so the first real skill passed in compares unequal and is
    /// displayed.
    /// </summary>
    private GameSkill mShowingSkill = new GameSkill();

    /// <summary>
    /// Set from the first ShowNewSkill call until OnNewSkillAniFinish.
    /// </summary>
    public bool isShowing = false;

    public UIEventListener.VoidDelegate OnShowNewSkillFinish;

    #region
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnNewSkillHint).onClick = OnClickbtnNewSkillHint;
    }

    void OnClickbtnNewSkillHint(GameObject go)
    {
        btnNewSkillHint.isEnabled = false;
        twNewSkillDesc.Play(true);
    }

    public void OnNewSkillDesFinish()
    {
        twNewSkillHint.Play(true);
    }

    public void OnNewSkillAniFinish()
    {
        // The object is deactivated before the next skill is popped; ShowNewSkill activates it
        // again if one is queued.
        this.gameObject.SetActive(false);
        isShowing = false;
        if (WaitingNewSkillList.Count > 0)
        {
            GameSkill newskill = WaitingNewSkillList[0];
            WaitingNewSkillList.Remove(newskill);
            ShowNewSkill(newskill);
        }
        else
        {
            btnNewSkillHint.gameObject.SetActive(false);
            cover.SetActive(false);
            // With the queue empty, FunctionOpenController's callback resumes its waiting unlock
            // notices.
            OnShowNewSkillFinish(this.gameObject);
        }
    }
    public void ShowNewSkill(GameSkill skill)
    {
        if (!isShowing)
        {
            isShowing = true;
            if (mShowingSkill != skill)
            {
                mShowingSkill = skill;
                if (mShowingSkill != null)
                {
                    this.gameObject.SetActive(true);
                    spNewSkillIcon.gameObject.SetActive(true);
                    spNewSkillIcon.transform.localPosition = Vector3.zero;
                    spNewSkillIcon.alpha = 1f;
                    spNewSkillIcon.spriteName = mShowingSkill.skillcfg.icon.ToString();
                    txtNewSkillHint.gameObject.SetActive(true);
                    txtNewSkillHint.alpha = 1;
                    txtNewSkillHint.text = "[b]" + OTManager.instance.GetOT("SKILL_LEARN_NEW_SKILL", skill.skillcfg.name);

                    btnNewSkillHint.gameObject.SetActive(true);
                    btnNewSkillHint.isEnabled = true;
                    cover.SetActive(true);
                }
            }
        }
        else
        {
            WaitingNewSkillList.Add(skill);
        }
    }


    #endregion
}
