/*
 * Shows the materials a skill needs for its next stage and colours each count by whether the
 * player holds enough. The stage-up button is enabled only when every material is held and the
 * player level meets the skill's next required level. The first two material slots double as
 * shortcuts: when that material is short, clicking its slot opens the dungeons panel with a fixed
 * argument. UpdateUpStageInfo stores the skill, sets the level warning and passes the cost list to
 * ShowUpStageCostMaterial, which also sets the jump flags.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;

public class SkillUpStagePage : MonoBehaviour
{
    public List<CommonItemSlot> meterialSlotList = new List<CommonItemSlot>();
    public List<UILabel> meterialNumList = new List<UILabel>();
    public List<UILabel> meterialNameList = new List<UILabel>();
    public UIButton btnUpStage;

    /// <summary>
    /// Set by CalNeedJumpValue from the shortage of material 0 (this flag) and material 1 (the next
    /// one); a slot opens the dungeons panel only while its flag is true.
    /// </summary>
    private bool NeedJumpSubDun = false;
    private bool NeedJumpMainDun = false;

    private GameSkill mSkill;
    public UILabel requireLv;
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(btnUpStage).onClick = OnClickbtnUpStage;
        // Indexes 0 and 1 directly, so the slot list needs at least two entries before Start runs.
        Pool.GetComponent<CommonItemSlot>(meterialSlotList[0]).OnClickCommonItemSlot = OnClickbtnJumpSubDun;
        Pool.GetComponent<CommonItemSlot>(meterialSlotList[1]).OnClickCommonItemSlot = OnClickbtnJumpMainDun;

    }

    private void OnClickbtnJumpMainDun(GameObject go)
    {
        if (NeedJumpMainDun)
        {
           ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, "100#100");
        }
    }

    private void OnClickbtnJumpSubDun(GameObject go)
    {
        if (NeedJumpSubDun)
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, "1#11");
        }
    }

    void OnClickbtnUpStage(GameObject go)
    {
        NetProtocol.UpstageSkillReq req = new NetProtocol.UpstageSkillReq();
        // Relies on mSkill having been set by UpdateUpStageInfo.
        req.skill_id = mSkill.mskillinfo.skill_id;
        Facade.Instance.SendNotification(SkillCommand.NAME, req, "SKILL_UP_STAGE");
    }
    public void UpdateUpStageInfo(GameSkill skill)
    {
        // A null skill is ignored, leaving the previous skill and display.
        if (skill != null)
        {
            mSkill = skill;
            if (PlayerManager.me.lv < skill.nextrequireLV)
            {
                requireLv.text = "技能进阶需要等级：" + skill.nextrequireLV + "级";
                requireLv.gameObject.SetActive(true);
            }
            else
            {
                requireLv.gameObject.SetActive(false);
            }
            List<Config.UpCostsType> upCostList = new List<Config.UpCostsType>(skill.nextskillupcfg.opeartion.upCosts);
            ShowUpStageCostMaterial(upCostList);
        }
    }

    /// <summary>
    /// 设置进阶材料信息
    /// </summary>
    /// <param name="upCostList"></param>
    private void ShowUpStageCostMaterial(List<Config.UpCostsType> upCostList)
    {
        // Counts are cleared first so count labels past the end of the cost list show nothing;
        // names and slots are not cleared.
        foreach (var item in meterialNumList)
        {
            item.text = string.Empty;
        }

        for (int i = 0; i < upCostList.Count; i++)
        {
            var cost = upCostList[i];
            var iuid = long.Parse(cost.key);
            InvGameItem item = new InvGameItem(iuid);
            meterialNameList[i].text = item.itemcfg.goodsName;
            meterialSlotList[i].UpdateSlot(iuid);

            var currentNum = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(iuid); ;
            var tmp = OTManager.instance.GetOT("COMMON_COST_ITEM_NUM", new string[] { currentNum.ToString(), cost.value.ToString() });
            // With 3 held and 5 needed, the label is red and the jump flag for that index becomes
            // true; with 5 held, it is green and false.
            if (currentNum >= cost.value)
            {
                meterialNumList[i].text = "[00ff00]" + tmp;
                CalNeedJumpValue(i, false);
            }
            else
            {
                meterialNumList[i].text = "[ff0000]" + tmp;
                CalNeedJumpValue(i, true);
            }
        }
        if (IsUpstageItemEnough(upCostList) && PlayerManager.me.lv >= mSkill.nextrequireLV)
        {
            btnUpStage.isEnabled = true;
        }
        else
        {
            btnUpStage.isEnabled = false;
        }
    }

    private bool IsUpstageItemEnough(List<Config.UpCostsType> upCostList)
    {
        // Checks every cost again against current counts; an empty list returns true, leaving only
        // the level check to decide.
        bool iscostenough = true;
        foreach (var cost in upCostList)
        {
            var iuid = long.Parse(cost.key);
            var currentNum = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(iuid);
            if (currentNum < cost.value)
            {
                iscostenough = false;
            }
        }
        return iscostenough;
    }

    /// <summary>
    /// 计算需要跳转的材料副本
    /// </summary>
    /// <param name="i">index</param>
    /// <param name="value">计算结果</param>
    private void CalNeedJumpValue(int i, bool value)
    {
        // Indexes above 1 are ignored, so only the first two materials drive the jump shortcuts.
        if (i == 0)
        {
            NeedJumpSubDun = value;
        }
        else if (i == 1)
        {
            NeedJumpMainDun = value;
        }
    }
}
