/*
 * Plays the release side of a skill aimed at a player: it turns the caster toward the target,
 * starts its attack animation, and queues the stage 1 and stage 2 skill effect tick objects.
 * Caster and target avatars are resolved once at construction from the release message. Update
 * waits only while the caster is already attacking. Otherwise it acts once and unregisters,
 * falling back to FightManager.PlayHurtAction when either avatar or view is missing or the caster
 * is inactive.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 目标为玩家的技能动作
/// 播放技能动作，技能效果，等待移动至目标点，播放伤害特效
/// </summary>
public class EffectTargetPlayerSkillAction : ITickObject
{
    private GameObject releasePlayer;
    private GameObject targetPlayer;

    private MapAvatarData releaseAvatar;
    private MapAvatarData targetAvatar;

    private User12402 releaseData;
    private TargetsList12402[] targets;

    public EffectTargetPlayerSkillAction(User12402 releaseUser, TargetsList12402[] targetsList)
    {
        this.releaseData = releaseUser;
        this.targets = targetsList;

        // The target comes from the release record's obj_id and obj_type, the caster from its
        // user_id and user_type.
        this.targetAvatar = MapSceneManager.instance.getAvatarData(this.releaseData.obj_id, (PlayerData.PlayerType)this.releaseData.obj_type);
        this.releaseAvatar = MapSceneManager.instance.getAvatarData(releaseUser.user_id, (PlayerData.PlayerType)releaseUser.user_type);


        // When the local hero is the target and a type 1 caster is not on the map, a caster avatar
        // is requested; releaseAvatar was looked up before that request, so this instance still
        // holds null and its Update takes the fallback branch.
        if (this.targetAvatar == PlayerManager.instance.avatarData)
        {
            if (this.releaseAvatar == null && releaseUser.user_type == 1)
            {
                MapSceneManager.instance.CreateATKPlayer(releaseUser.user_id);
            }
        }
    }

    public void Update()
    {
        if (this.releaseAvatar != null && this.releaseAvatar.AvatarView != null && this.targetAvatar != null && this.targetAvatar.AvatarView != null)
        {
            if (this.releaseAvatar.AvatarView.activeInHierarchy)
            {
                // Returning without unregistering retries on the next tick, so the new attack
                // waits for the running one to finish.
                if (this.releaseAvatar.PlayerView.IsAttacking())
                {
                    return;
                }
                this.releasePlayer = this.releaseAvatar.AvatarView;

                PlayerAnimationContoller Controller = this.releasePlayer.GetComponent<PlayerAnimationContoller>();
                Vector3 deltaVec = this.targetAvatar.AvatarView.transform.position - this.releasePlayer.transform.position;

                Controller.changeDirectionStatus(deltaVec.x, deltaVec.y);
                Controller.changeActionStatus(PlayerAniConifg.actionStatus.ATTACK);


                JZWLBaseEngine.AddTickObject(new SkillEffectStage1Acion(this.releaseData));

                if (this.targetAvatar.AvatarView.activeInHierarchy)
                {
                    // Stage 2 gets a single target built from the release record's obj fields, not
                    // from the targets array.
                    TargetsList12402 selfTarget = new TargetsList12402();
                    selfTarget.target_id = this.releaseData.obj_id;
                    selfTarget.target_type = this.releaseData.obj_type;
                    JZWLBaseEngine.AddTickObject(new SkillEffectStage2Acion(this.releaseData, selfTarget));
                }
                else
                {
                    // With an inactive target view, no stage 2 effect is queued and the hurt
                    // action is played directly.
                    FightManager.instance.PlayHurtAction(this.releaseData.user_id, this.releaseData.user_type, releaseData.skill_id);
                }
            }
            else
            {
                FightManager.instance.PlayHurtAction(this.releaseData.user_id, this.releaseData.user_type, releaseData.skill_id);
            }
        }
        else
        {
            FightManager.instance.PlayHurtAction(this.releaseData.user_id, this.releaseData.user_type, releaseData.skill_id);
        }
        
        // Reached on every path that did not return early, so each instance acts once.
        JZWLBaseEngine.RemoveTickObject(this);
    }
}
