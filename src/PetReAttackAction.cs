/*
 * A tick object that stays registered while FightManager reports its skill in cooldown, then
 * removes itself and checks the pet's target, calling StopFight when there is no target or the
 * target is dead. It also removes itself when no pet exists.
 */
using UnityEngine;
using PrireLin;
using PrireLin.Interfaces;

// 宠物技能冷却结束后检查是否继续攻击
public class PetReAttackAction : ITickObject
{
    private GameObject releasePlayer;
    private GameObject targetPlayer;
    private long effectSkillId;

    public void Update()
    {
        if (ManagerTemplate<PetManager>.instance.petAvatarData == null)
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            return;
        }

        if (ManagerTemplate<FightManager>.instance.IsSkillInCD(effectSkillId))
        {
            return;
        }

        // Removal happens before the checks, so each queued action runs its target check only
        // once.
        ZALMERIOBaseEngine.RemoveTickObject(this);

        releasePlayer = ManagerTemplate<PetManager>.instance.petAvatarData.AvatarView;
        targetPlayer = releasePlayer.GetComponent<MyPetManager>().selectedTarget;
        PlayerVO targetVO = releasePlayer.GetComponent<MyPetManager>().selectedTargetVO;

        if (targetPlayer != null)
        {
            if (targetVO.isDead())
            {
                releasePlayer.GetComponent<MyPetManager>().StopFight();
            }
        }
        else
        {
            releasePlayer.GetComponent<MyPetManager>().StopFight();
        }
    }
}
