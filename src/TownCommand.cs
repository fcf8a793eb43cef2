/*
 * Turns town combat notifications into skill use. It picks a skill from a slot index, a re-attack
 * request, the active skill or a tapped tile, then fires it or defers it. Deferred skills wait in
 * the static cachedSkill for the next re-attack, or, for the basic attack, as a WaitForSkillCDComp
 * tick object held by FightManager. Firing either calls FightManager directly or attaches a
 * TargetSeeker to the player view.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Core;
using PureMVC.Interfaces;
using UnityEngine;
using PrireLin;

public class TownCommand : SimpleCommand
{
    public static string NAME = "TownCommand";
    public const string USE_SKILL_BY_INDEX = TownNotes.USE_SKILL_BY_INDEX, USE_SKILL_BY_REATK = TownNotes.USE_SKILL_BY_REATK, USE_SKILL_AT_TILE = TownNotes.USE_SKILL_AT_TILE;

    private static int counter;

    /// <summary>
    /// Dispatches on notification.Type, not the name. The USE_SKILL_BY_INDEX and USE_SKILL_AT_TILE
    /// bodies must be an int and a TargetTilePos, or the cast throws.
    /// </summary>
    public override void Execute(INotification notification)
    {
        TownProxy proxytown = Facade.RetrieveProxy(TownProxy.NAME) as TownProxy;
        switch (notification.Type)
        {
            case "ENTER_SCENE":
                proxytown.EnterScene();
                break;
            case "USE_SKILL_BY_INDEX":
                OnUseSkillByIndex((int)notification.Body);
                break;
            case "USE_SKILL_BY_REATK":
                OnUseSkillByReATK();
                break;
            case "USE_SKILL_AT_MONSTER":
                OnUseSkillATMonster();
                break;
            case "USE_SKILL_AT_TILE":
                OnUseSkillAtTile((TargetTilePos)notification.Body);
                break;
            case "TOWN_PUSH_ONCE_HINT_PANEL":
                proxytown.reqOncePushPanel(notification.Body);
                break;
        }
    }

    /// <summary>
    /// Fires the current active skill only if one is set and every gate in CanUseSkill passes.
    /// </summary>
    private void OnUseSkillATMonster()
    {
        GameSkill curSkill = ManagerTemplate<FightManager>.instance.CurActiveSkill;
        if (curSkill == null)
            return;
        
        if (CanUseSkill(curSkill))
            OnUseSkill(curSkill);
    }

    private void OnUseSkillAtTile(TargetTilePos targetTilePos)
    {
        GameSkill curSkill = ManagerTemplate<FightManager>.instance.CurActiveSkill;
        if (curSkill == null)
            return;

        if (CanUseSkill(curSkill))
            OnUseSkill(curSkill,targetTilePos);
    }

    /// <summary>
    /// Holds a skill chosen by index that could not run, or that was chosen while auto attack was
    /// on. It is static so it survives between command executions, and the next re-attack consumes
    /// it.
    /// </summary>
    private static GameSkill cachedSkill;

    /// <summary>
    /// Prefers the cached skill if it can run now, clearing the cache either way, then falls back
    /// to the slot-0 auto skill. If the chosen skill cannot run, any pending wait is taken off the
    /// tick list before a new one is added, so waitCDAction holds only the latest wait.
    /// </summary>
    private void OnUseSkillByReATK()
    {
        GameSkill reATKskill = null;
        if (cachedSkill != null)
        {
            if (CanUseSkill(cachedSkill))
            {
                reATKskill = cachedSkill;
            }
            cachedSkill = null;
        }

        if (reATKskill == null)
            reATKskill = GetSkillData(0);
        if (reATKskill != null)
        {
            if (CanUseSkill(reATKskill))
                OnUseSkill(reATKskill);
            else
            {
				if (ManagerTemplate<FightManager>.instance.waitCDAction != null)
				{
					ZALMERIOBaseEngine.RemoveTickObject(ManagerTemplate<FightManager>.instance.waitCDAction);
					ManagerTemplate<FightManager>.instance.waitCDAction = null;
				}
                ManagerTemplate<FightManager>.instance.waitCDAction = new WaitForSkillCDComp(reATKskill.mskillinfo.skill_id);
                ZALMERIOBaseEngine.AddTickObject(ManagerTemplate<FightManager>.instance.waitCDAction);
            }
        }
    }

    /// <summary>
    /// The skill id of the last TargetSeeker added, which OnUseSkill compares to decide whether to
    /// replace an existing seeker.
    /// </summary>
    private static long lastActiveSkillID;

    /// <summary>
    /// A missing skill requests skill equipping instead. With auto attack on, nothing fires:
    /// non-zero slots are cached and slot 0 is ignored. Otherwise a runnable skill fires, slot 0
    /// queues a cooldown wait, and any other slot is cached.
    /// </summary>
    private void OnUseSkillByIndex(int skillIndex)
    {
        GameSkill targetSkill = GetSkillData(skillIndex);
        if (targetSkill == null)
        {
            Facade.SendNotification("TOWN_PREPARE_EQUIP_SKILL");
            return;
        }
        if (FightManager.ENABLE_AUTO_ATK)
        {
            if (skillIndex != 0)
                cachedSkill = targetSkill;
            return;
        }

        if (CanUseSkill(targetSkill))
            OnUseSkill(targetSkill);
        else if (skillIndex == 0) //普通攻击可排队
        {
			if (ManagerTemplate<FightManager>.instance.waitCDAction != null)
			{
				ZALMERIOBaseEngine.RemoveTickObject(ManagerTemplate<FightManager>.instance.waitCDAction);
				ManagerTemplate<FightManager>.instance.waitCDAction = null;
			}
            ManagerTemplate<FightManager>.instance.waitCDAction = new WaitForSkillCDComp(targetSkill.mskillinfo.skill_id);
            ZALMERIOBaseEngine.AddTickObject(ManagerTemplate<FightManager>.instance.waitCDAction);
        }
        else
        {
            cachedSkill = targetSkill;
        }
    }

    /// <summary>
    /// All gates must pass: a non-null skill, IsUsingSkillComp, no cooldown on the skill's config
    /// id, no public cooldown, and the player not already attacking.
    /// </summary>
    private bool CanUseSkill(GameSkill skillInfo)
    {
        if (skillInfo == null)
            return false;
        if (!ManagerTemplate<FightManager>.instance.IsUsingSkillComp())
            return false;
        if (ManagerTemplate<FightManager>.instance.IsSkillInCD(skillInfo.skillcfg.id))
            return false;
        if (ManagerTemplate<FightManager>.instance.IsInPublicCD())
            return false;
        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
            return false;

        return true;
    }

    /// <summary>
    /// Compares each cost entry with the player's property of the same attribute and shows tip 324
    /// at the first shortfall. Skills with config target 1 or 2 go straight to FightManager with
    /// the player's own id, and the rest go through a TargetSeeker.
    /// </summary>
    private void OnUseSkill(GameSkill useskill, TargetTilePos tilePos = null)
    {
        if (useskill!=null && useskill.baseskillcfg != null && useskill.baseskillcfg.useCost != null && useskill.baseskillcfg.useCost.Count > 0)
        {
            foreach (var cfgValue in useskill.skillcfg.useCost)
            {
                int curValue = ManagerTemplate<PlayerManager>.instance.GetProperty<int>(cfgValue.playerAttr);
                if (curValue < cfgValue.value)
                {
                    TipsManager.ShowTip(324);
                    return;
                }
            }
        }
        GameObject controlObject = ManagerTemplate<PlayerManager>.instance.playerView;
        TargetSeeker myWatcher = controlObject.gameObject.GetComponent<TargetSeeker>();
        if (useskill.skillcfg.target == 1 || useskill.skillcfg.target == 2)
        {
            ManagerTemplate<FightManager>.instance.useSkill(0, PlayerManager.me.id, PlayerData.PlayerType.Player, useskill.skillcfg.id);
            return;
        }
        // An existing seeker is replaced only for a different skill id. For the same skill it
        // stays, and nothing is added.
        if (myWatcher != null)
        {
            if (lastActiveSkillID != useskill.mskillinfo.skill_id)
            {
                GameObject.Destroy(myWatcher);
                lastActiveSkillID = useskill.mskillinfo.skill_id;
                TargetSeeker seeker = controlObject.AddComponent<TargetSeeker>();
                seeker.SkillID = useskill.mskillinfo.skill_id;
            }
            return;
        }
        lastActiveSkillID = useskill.mskillinfo.skill_id;
        TargetSeeker sk = controlObject.AddComponent<TargetSeeker>();
        sk.SkillID = useskill.mskillinfo.skill_id;
    }

    private GameSkill GetSkillData(int skillIndex)
    {
        if (skillIndex == 0)
        {
            return GetCareerAutoSkill();
        }
        else if (ManagerTemplate<SkillManager>.instance.SetSkills.ContainsKey(skillIndex))
        {
            return ManagerTemplate<SkillManager>.instance.SetSkills[skillIndex];
        }
        return null;
    }

    //普通攻击自动判断
    private GameSkill GetCareerAutoSkill()
    {
        // Each known career value has its own default skill id, and any other career gives null.
        // With auto attack on, for career 200, 121101 replaces the pick when it can auto-release
        // and buff 10001 is absent.
        int skillID = 0;
        if (PlayerManager.me.career == 100)
        {
            skillID = GetAutoReleaseSkill(110101);
            return ManagerTemplate<SkillManager>.instance.GetSkillInfo(skillID);
        }
        else if (PlayerManager.me.career == 200)
        {
            skillID = GetAutoReleaseSkill(120101);
            if (FightManager.ENABLE_AUTO_ATK)
            {
                skillID = CanAutoReleaseSkill(121101, skillID) == 121101 ?
                    (PlayerManager.heroVO.buffVO.hasBuffByCfgID(10001) ? skillID : 121101) : skillID;
            }
            return ManagerTemplate<SkillManager>.instance.GetSkillInfo(skillID);
        }
        else if(PlayerManager.me.career == 300)
        {
            skillID = GetAutoReleaseSkill(130101);
            if (FightManager.ENABLE_AUTO_ATK)
            {
                // 131901 wins when it can auto-release and there is no pet avatar data. Only if
                // the pick is still 130101 is 131501 tried, and it wins when buff 10002 is absent.
                skillID = CanAutoReleaseSkill(131901, skillID) == 131901 ?
                    (ManagerTemplate<PetManager>.instance.petAvatarData != null ? skillID : 131901) : skillID;

                if (skillID == 130101) //攻击强化独立判断
                {
                    skillID = CanAutoReleaseSkill(131501, skillID) == 131501 ?
                        (PlayerManager.heroVO.buffVO.hasBuffByCfgID(10002) ? skillID : 131501) : skillID;
                }
            }
            return ManagerTemplate<SkillManager>.instance.GetSkillInfo(skillID);
        }
        return null;
    }

    /// <summary>
    /// Passes each flagged auto-attack skill through CanAutoReleaseSkill and feeds each result back
    /// in, so the last usable one in list order wins. Example: default 110101 with A and B both
    /// usable gives B, and with only A usable gives A.
    /// </summary>
    private int GetAutoReleaseSkill(int defaultSkill)
    {
        List<int> atkSkills = ManagerTemplate<PlayerManager>.instance.GetMyAutoATKSkillCfg().skills;
        foreach (int skillId in atkSkills)
        {
            if (ManagerTemplate<PlayerManager>.instance.IsSetAsAutoATKSkill(skillId.ToString()))
            {
                defaultSkill = CanAutoReleaseSkill(skillId, defaultSkill);
            }
        }

        return defaultSkill;
    }

    /// <summary>
    /// Returns skillID only if the player has it, its status is 1, it is out of cooldown, and mp is
    /// strictly greater than its first cost entry. Example: with cost 20 and mp 20, the default
    /// comes back.
    /// </summary>
    private int CanAutoReleaseSkill(int skillID, int defaultSkillID)
    {
        GameSkill skillCompObj = ManagerTemplate<SkillManager>.instance.GetSkillInfo(skillID);
        if (skillCompObj!=null && skillCompObj.mskillinfo.status == 1)
        {
            int skillCost = ManagerTemplate<SkillManager>.instance.GetSkillCfg(skillID, skillCompObj.mskillinfo.skill_stage, skillCompObj.mskillinfo.skill_level).useCost[0].value;
            if (!ManagerTemplate<FightManager>.instance.IsSkillInCD(skillID) &&
                (PlayerManager.me.mp > skillCost))
            {
                defaultSkillID = skillID;
            }
        }

        return defaultSkillID;
    }
}
