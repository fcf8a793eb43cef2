/*
 * Polls once per tick until neither the public cooldown nor this skill's cooldown is running. It
 * then clears FightManager.waitCDAction and sends the "USE_SKILL_BY_REATK" notification to
 * TownCommand.
 */
using UnityEngine;
using PrireLin.Interfaces;
using PrireLin;
using PureMVC.Patterns;

public class WaitForSkillCDComp : ITickObject
{

    int SkillID;
    int index;
	public WaitForSkillCDComp(long skillID)
	{
        // The skill id is cast from long to int for the cooldown check.
        SkillID = (int)skillID;
	}

    public void Update()
    {

        index++;

        // The counter goes up before this check, so cooldowns are polled on ticks 1–301. On tick
        // 302 the wait gives up without sending the notification.
        if (index > 301)
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            ManagerTemplate<FightManager>.instance.waitCDAction = null;
            return;
        }

        if (!ManagerTemplate<FightManager>.instance.IsInPublicCD() && !ManagerTemplate<FightManager>.instance.IsSkillInCD(SkillID))
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            ManagerTemplate<FightManager>.instance.waitCDAction = null;

            Facade.Instance.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_REATK");



        }
    }
}
