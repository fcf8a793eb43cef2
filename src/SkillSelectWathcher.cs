/*
 * Shows the EffectSP object while the fight's current active skill is the one set in slot
 * SkillIconPostion. It hides the object otherwise, including when no skill is active.
 */
using UnityEngine;
public class SkillSelectWathcher : MonoBehaviour
{
    public int SkillIconPostion;
    public GameObject EffectSP = null;
    void Start()
    {
        
    }
    private void OnChangeActiveSkill(params  object[] args)
    {
        if (ManagerTemplate<FightManager>.instance.CurActiveSkill == null)
        {
            if(EffectSP.activeInHierarchy)
                EffectSP.SetActive(false);
        }
        else
        {
            GameSkill mySkill = null;
            if (ManagerTemplate<SkillManager>.instance.SetSkills.ContainsKey(SkillIconPostion))
            {
                mySkill = ManagerTemplate<SkillManager>.instance.SetSkills[SkillIconPostion];

            }
            // Matching is by skill config id, and an empty slot never matches. The
            // activeInHierarchy checks skip SetActive calls that would change nothing.
            if (mySkill != null &&
                ManagerTemplate<FightManager>.instance.CurActiveSkill.skillcfg.id == mySkill.skillcfg.id)
            {
                if(!EffectSP.activeInHierarchy)
                    EffectSP.SetActive(true);
            }
            else
            {
                if (EffectSP.activeInHierarchy)
                    EffectSP.SetActive(false);
            }
        }
    }
}
