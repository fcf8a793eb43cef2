/*
 * Drives a pet toward the target chosen by MyPetManager and casts skill 160001 once it is in
 * range. Every 0.1 s, UpdateSeeker rereads the target and removes this component when the target
 * is gone, inactive or at 0 HP. Otherwise it either casts or issues one navigation move for each
 * change of the target's grid cell. After a cast, the component removes itself on the next tick.
 */
using System;
using Config;
using UnityEngine;

public class PetTargetSeeker : MonoBehaviour
{
    [HideInInspector]
    private PlayerVO playerData;

    private bool IsGuide;
    private bool IsDestroyed;
    private NavigationAgentComponent navAgent;
    private PlayerAnimationContoller playerAniControl;

    private Vector2 lastMoveToPosition = Vector2.zero;

    private GameObject selectedTarget = null;
    private PlayerVO selectedTargetVO;

    private int skillDistance;
    private float playerDistance;

    private MyPetManager manager;

    private Vector2 targetPos;

    // Use this for initialization
    void Start()
    {
        playerAniControl = base.gameObject.GetComponent<PlayerAnimationContoller>();
        playerData = base.gameObject.GetComponent<PlayerVO>();
        navAgent = base.gameObject.GetComponent<NavigationAgentComponent>();
        manager = base.gameObject.GetComponent<MyPetManager>();

        IsGuide = false;
        IsDestroyed = false;
        InvokeRepeating("UpdateSeeker", .1f, .1f);
    }


    /// <summary>
    /// As a side effect, calls PlayerDead on a target whose HP is at or below 0. Returns true for
    /// null, NPC, dead, party-member or own-pet targets.
    /// </summary>
    private bool IsInValidPlayerVO(PlayerVO selectedTargetVO)
    {
        if (selectedTargetVO != null && selectedTargetVO.curHP <= 0)
        {
            selectedTargetVO.playerView.PlayerDead();
        }
        return selectedTargetVO == null
        || NpcManager.IsNpc(selectedTargetVO)
        || selectedTargetVO.curHP <= 0
        || ManagerTemplate<PartyManager>.instance.IsTargetInParty(selectedTargetVO)
        || ManagerTemplate<PetManager>.instance.IsMyPet(selectedTargetVO);
    }

    void UpdateSeeker()
    {
        selectedTarget = manager.selectedTarget;
        selectedTargetVO = manager.selectedTargetVO;
        if (IsDestroyed)
        {
            DestroySeeker(true);
            return;
        }

        if (selectedTarget == null)
        {
            DestroySeeker(false);
            return;
        }

        if (!selectedTarget.activeInHierarchy)
        {
            DestroySeeker(false);
            return;
        }
        if (selectedTargetVO.curHP == 0)
        {
            DestroySeeker(false);
            return;
        }

        skillDistance = ManagerTemplate<SkillManager>.instance.GetSkillCfg(160001, 0, 0).distance;
        playerDistance = Vector2.Distance(playerData.curGridPos, selectedTargetVO.curGridPos);


        // The target is in range when the grid distance is under the skill distance plus one; e.g.
        // distance 3 allows up to 3.99 cells. While the skill is cooling down, the seeker just
        // waits.
        if (playerDistance < skillDistance + 1)
        {
            if (ManagerTemplate<FightManager>.instance.IsSkillInCD(160001))
            {
                return;
            }
            manager.useSkill(playerData.playerID, selectedTargetVO.playerID, selectedTargetVO.type, 160001);
            IsDestroyed = true;
        }
        else
        {
            // targetPos starts at (0,0). A new target cell clears IsGuide, so MoveToNode is issued
            // once per target move.
            if (!targetPos.Equals(selectedTargetVO.curGridPos))
            {
                targetPos = selectedTargetVO.curGridPos;
                IsGuide = false;
            }
            if (!IsGuide)
            {
                navAgent.MoveToNode(selectedTargetVO.curGridPos, float.MaxValue);
                IsGuide = true;
            }
        }
    }

    /// <summary>
    /// Cancels any pending navigation before removing only this component; the GameObject stays.
    /// </summary>
    private void DestroySeeker(bool isNormal = true)
    {
        if (navAgent != null)
        {
            navAgent.CancelActiveRequest();
        }
        UnityEngine.Object.Destroy(this);
    }

    public void Destroy()
    {
        DestroySeeker(false);
    }
}
