/*
 * Plays the release side of a skill aimed at a map tile: it faces the caster toward the tile
 * center, starts the attack animation, and queues the stage 1 and stage 2 effects. The tile comes
 * from the release record's obj_id, and the caster is resolved once at construction. Update keeps
 * waiting while the caster is busy. Otherwise it acts once and unregisters, playing the hurt
 * action through FightManager when the caster or its view is missing or inactive.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

/// <summary>
/// 目标为待定的技能动作
/// 播放技能动作，技能效果，等待移动至目标点，播放伤害特效
/// </summary>
public class EffectTargetPosSkillAction : ITickObject
{
    private GameObject releasePlayer;

    private MapAvatarData releaseAvatar;

    private User12402 releaseData;
    private TargetsList12402[] targets;

    private int tilePosX;
    private int tilePosY;

    public EffectTargetPosSkillAction(User12402 releaseUser, TargetsList12402[] targetsList)
    {
        this.releaseData = releaseUser;
        this.targets = targetsList;
        // obj_id packs the tile as x * 10000 + y, so 1230045 gives x 123 and y 45.
        this.tilePosX = (int)releaseUser.obj_id / 10000;
        this.tilePosY = (int)releaseUser.obj_id % 10000;
        this.releaseAvatar = MapSceneManager.instance.getAvatarData(releaseUser.user_id, (PlayerData.PlayerType)releaseUser.user_type);
    }

    public void Update()
    {
        if (this.releaseAvatar != null && this.releaseAvatar.AvatarView != null)
        {
            if (this.releaseAvatar.AvatarView.activeInHierarchy)
            {
                // Another player's caster must be idle before the skill plays, while the local
                // player may cast from any state; both wait while an attack is still playing.
                if (!PlayerManager.instance.isMe(this.releaseAvatar.PlayerVO)&&!this.releaseAvatar.PlayerView.IsIdle(true))
                {
                    return;
                }

                if (this.releaseAvatar.PlayerView.IsAttacking())
                {
                    return;
                }
                this.releasePlayer = this.releaseAvatar.AvatarView;

                PlayerAnimationContoller Controller = this.releasePlayer.GetComponent<PlayerAnimationContoller>();
                // The caster turns toward the center of the target cell, not toward any avatar.
                Vector3 toPosition = MapSceneManager.PathGrid.GetCellCenter(this.tilePosX, this.tilePosY);
                Vector3 deltaVec = toPosition - this.releasePlayer.transform.position;

                Controller.changeDirectionStatus(deltaVec.x, deltaVec.y);
                Controller.changeActionStatus(PlayerAniConifg.actionStatus.ATTACK);

                JZWLBaseEngine.AddTickObject(new SkillEffectStage1Acion(this.releaseData));

                // A target_id of 0 with pos_x and pos_y gives stage 2 a ground position instead of
                // a player.
                TargetsList12402 selfTarget = new TargetsList12402();
                selfTarget.target_id = 0;
                selfTarget.pos_x = (short)this.tilePosX;
                selfTarget.pos_y = (short)this.tilePosY;
                JZWLBaseEngine.AddTickObject(new SkillEffectStage2Acion(this.releaseData, selfTarget));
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

        JZWLBaseEngine.RemoveTickObject(this);
    }
}
