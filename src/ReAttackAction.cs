/*
 * Waits tick by tick until the local player can act again, then decides once whether to fire
 * another skill. It gives up if re-attack is disabled or the player is dead. It keeps waiting
 * while an attack or the public cooldown is in progress. Otherwise it deregisters and either sends
 * USE_SKILL_BY_REATK or checks task rewards.
 */
using PrireLin;
using PrireLin.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class ReAttackAction : ITickObject
{
    int index = 0;
    public ReAttackAction()
    {
    }
    public void Update()
    {
        if (!ManagerTemplate<FightManager>.instance.IsEnableReattack())
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            return;
        }
        if (ManagerTemplate<PlayerManager>.instance.isDead())
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            return;
        }
        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
        {
            return;
        }
        if (ManagerTemplate<FightManager>.instance.IsInPublicCD())
        {
            return;
        }
        // Removed before acting, so whichever branch follows, the decision is made only once.
        ZALMERIOBaseEngine.RemoveTickObject(this);


        // With no target selected, it re-fires only under automatic attack, global or task-driven;
        // otherwise it checks for task rewards.
        if (ManagerTemplate<FightManager>.instance.selectedTarget == null)
        {
            if (FightManager.ENABLE_AUTO_ATK || ManagerTemplate<TaskManager>.instance.IsTaskAutoAttack())
            {
                Facade.Instance.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_REATK");
            }
            else
            {
                ManagerTemplate<TaskManager>.instance.CheckToRewardTask();
            }
        }
        else
        {
            if (ManagerTemplate<FightManager>.instance.IsFightingState || FightManager.ENABLE_AUTO_ATK)
            {//state and autoattack
                // A dead selected target leads to another skill only under automatic attack. A
                // live one gets it whenever the player is in fighting state or auto-attack is on.
                if (ManagerTemplate<FightManager>.instance.selectedTargetVO.curHP <= 0)//sometimes it make auto attack STOP.this is clean up.
                {
                    if (FightManager.ENABLE_AUTO_ATK || ManagerTemplate<TaskManager>.instance.IsTaskAutoAttack())
                    {
                        Facade.Instance.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_REATK");
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(TownCommand.NAME, 0, "USE_SKILL_BY_REATK");
                }
            }
        }

    }
}
