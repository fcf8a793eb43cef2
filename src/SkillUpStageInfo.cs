/*
 * Fills a skill stage-up info block with the current and next-stage effect text, the level and
 * stage required, and the item and count the next stage costs, and sends a stage-up request when
 * its button is clicked. UpdateUpStageInfo picks the skill from SkillManager and looks up the next
 * stage's config and its upgrade config. It then writes the labels, or clears them and disables
 * the button when no next stage exists. The click handler uses the skill cached by that method, so
 * UpdateUpStageInfo must run before the button is pressed.
 */
using UnityEngine;
using PureMVC.Patterns;
public class SkillUpStageInfo : MonoBehaviour
{
    public UILabel InfoEffect;
    public UILabel InfoEffectNext;
    public UILabel InfoRequireLV;
    public UILabel InfoRequireStage;
    public UILabel InfoCostNext;
    public UILabel InfoCDNext;

    public UISprite UpStageCostICON;
    public UILabel UpStageCostName;
    public UILabel UpStageCoseValue;
    public UIButton UpStageButton;

    /// <summary>
    /// Last skill drawn; it is compared by reference, so labels are rewritten only when the chosen
    /// skill object changes.
    /// </summary>
    private GameSkill selectSkill;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(UpStageButton).onClick = OnClickUpStageButton;
    }
    void OnClickUpStageButton(GameObject go)
    {
        NetProtocol.UpstageSkillReq req = new NetProtocol.UpstageSkillReq();
        req.skill_id = selectSkill.mskillinfo.skill_id;
        // Sent through SkillCommand with the type SKILL_UP_STAGE, which selects the action inside
        // that command.
        Facade.Instance.SendNotification(SkillCommand.NAME, req, "SKILL_UP_STAGE");
    }
    public void UpdateUpStageInfo()
    {
        GameSkill skill = ManagerTemplate<SkillManager>.instance.tempSkill;
        // Falls back to the second owned skill only when tempSkill is null and at least two skills
        // are owned; a null result leaves the labels as they were.
        if (skill == null && ManagerTemplate<SkillManager>.instance.OwnSkills.Count>1)
        {
            skill = ManagerTemplate<SkillManager>.instance.OwnSkills[1];
        }
        if (selectSkill != skill)
        {
            selectSkill = skill;
            if (selectSkill != null)
            {
                // Looks up stage + 1 at level 1, then at level 0; for stage 2 that is (id, 3, 1)
                // then (id, 3, 0). Both missing means the skill has no further stage.
                Config.Skillcfg nextskillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(selectSkill.skillcfg.id, (short)(selectSkill.mskillinfo.skill_stage + 1), 1);
                if (nextskillcfg == null)
                {
                    nextskillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(selectSkill.skillcfg.id, (short)(selectSkill.mskillinfo.skill_stage + 1), 0);
                }
                if (nextskillcfg == null)
                {
                    //没有下一个阶数内容
                    if (InfoEffect != null)
                    {
                        InfoEffect.text = selectSkill.skillcfg.desc;
                    }
                    if (InfoEffectNext != null)
                    {
                        InfoEffectNext.text = "已满阶";
                    }
                    if (InfoRequireLV != null)
                    {
                        InfoRequireLV.text = string.Empty;
                    }
                    if (InfoCDNext != null)
                    {
                        InfoCDNext.text = string.Empty;
                    }
                    if (InfoCostNext != null)
                    {
                        InfoCostNext.text = string.Empty;
                    }
                    if (UpStageCostICON != null)
                    {
                        UpStageCostICON.spriteName = string.Empty;
                    }
                    if (UpStageCostName != null)
                    {
                        UpStageCostName.text = string.Empty;
                    }
                    // Greys and disables the button so no request can be sent for a stage that has
                    // no config.
                    UpStageButton.defaultColor = new Color(0.3f, 0.3f, 0.3f);
                    UpStageButton.isEnabled = false;
                }
                else
                {
                    UpStageButton.isEnabled = true;
                    if (InfoEffect != null)
                    {
                        InfoEffect.text = selectSkill.skillcfg.desc;
                    }
                    if (InfoEffectNext != null)
                    {
                        InfoEffectNext.text = nextskillcfg.desc;
                    }
                    Config.Skillupcfg nextskillupcfg = ManagerTemplate<SkillManager>.instance.GetSkillupcfg(nextskillcfg.id, nextskillcfg.stage, nextskillcfg.level);
                    if (InfoRequireLV != null)
                    {
                        // upConds is read by position: entry 0 is shown as the level requirement
                        // and entry 1 as the stage requirement, so the config needs at least two
                        // conditions.
                        InfoRequireLV.text = "需要等级" + nextskillupcfg.opeartion.upConds[0].value.ToString();
                    }
                    if (InfoRequireStage != null)
                    {
                        InfoRequireStage.text = "需要等阶" + nextskillupcfg.opeartion.upConds[1].value.ToString();
                    }
                    // Only the first upCosts entry is shown; its key is parsed as the item id
                    // (long.Parse throws on non-numeric text) and its value is the count.
                    long iuid_UpStage = long.Parse(nextskillupcfg.opeartion.upCosts[0].key);
                    int itemcount_UpStage = nextskillupcfg.opeartion.upCosts[0].value;
                    Config.Goodscfg upstagecfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(iuid_UpStage);
                    if (UpStageCostICON != null)
                    {
                        UpStageCostICON.spriteName = upstagecfg.icon;
                    }
                    if (UpStageCostName != null)
                    {
                        UpStageCostName.text = upstagecfg.goodsName;
                    }
                    if (UpStageCoseValue != null)
                    {
                        UpStageCoseValue.text = "x" + itemcount_UpStage;
                    }
                }
            }
        }
    }
}
