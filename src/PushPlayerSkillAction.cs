/*
 * Swaps a caster and its target to new grid cells sent by the server. The constructor turns both
 * destination cells into world positions. The first Update then deregisters the action, looks up
 * both avatars, stops their current movement, writes the new cells into their PlayerVO and tweens
 * each view there. When the caster exists, EffectSkill first plays a pooled sprite effect on it;
 * GetSkillEffect supplies the sprite, and getSkillDirection picks its clip and mirroring.
 */
using PrireLin;
using PrireLin.Interfaces;
using NetProtocol;
using UnityEngine;

/// <summary>
/// 角色之间互相交换位置的技能
/// </summary>
public class PushPlayerSkillAction : ITickObject
{
    /// <summary>
    /// Server payload with the ids and types of the caster (user_*) and the target (obj_*), plus
    /// each side's destination cell (*_desc_x, *_desc_y).
    /// </summary>
    private MapSkillEffect12Resp _data;
    /// <summary>
    /// 被施法者
    /// </summary>
    MapAvatarData targetPlayer;
    /// <summary> 
    /// 施法者（按照服务器要求，这种技能的施法者会发生位移）
    /// </summary>
    MapAvatarData releasePlayer;

    int STEP = 1;
    Vector3 releaseToPos;
    Vector3 targetToPos;
    /// <summary>
    /// Cell centers are resolved here, so MapSceneManager.PathGrid must already exist when the
    /// action is built, not only when it ticks.
    /// </summary>
    public PushPlayerSkillAction(MapSkillEffect12Resp data)
    {
        this._data = data;
        releaseToPos = MapSceneManager.PathGrid.GetCellCenter(_data.user_desc_x, _data.user_desc_y);
        targetToPos = MapSceneManager.PathGrid.GetCellCenter(_data.obj_desc_x, _data.obj_desc_y);
    }
    public void Update()
    {
        // Deregisters before doing anything else, so the swap runs in a single tick even if a
        // later step throws.
        ZALMERIOBaseEngine.RemoveTickObject(this);
        // Avatars are looked up at tick time, not in the constructor; either may be missing, and
        // then only that side of the swap is skipped.
        targetPlayer = ManagerTemplate<MapSceneManager>.instance.getAvatarData(_data.obj_id, (PlayerData.PlayerType)(int)_data.obj_type);
        releasePlayer = ManagerTemplate<MapSceneManager>.instance.getAvatarData(_data.user_id, (PlayerData.PlayerType)(int)_data.user_type);

        if (releasePlayer != null)
        {
            // Any walk or navigation request in progress is cancelled before the grid position is
            // overwritten, so no earlier movement is left running alongside the tween.
            PlayerMoveController releaseMove = releasePlayer.PlayerView.GetComponent<PlayerMoveController>();
            if (releaseMove != null)
                releaseMove.CancelCurMove();
            NavigationAgentComponent releaseNavigation = releasePlayer.PlayerView.GetComponent<NavigationAgentComponent>();
            if (releaseNavigation != null)
                releaseNavigation.CancelActiveRequest();

            // Must run before curGridPos is overwritten: getSkillDirection measures from the
            // caster's current cell to its destination, and after the write that vector would be
            // zero, giving NORTH.
            this.EffectSkill();
            PlayerVO vo = releasePlayer.PlayerVO;
            Vector2 pos = new Vector2(_data.user_desc_x, _data.user_desc_y);
            // Both the target and current grid positions are set to the destination, so grid state
            // shows the new cell at once while the view is still moving.
            releasePlayer.PlayerVO.toGridPos = pos;
            vo.curGridPos = pos;
            releasePlayer.AvatarView.MoveTo(releaseToPos, 0.5f, 0f);
        }

        if (targetPlayer != null)
        {
            PlayerMoveController targetMove = targetPlayer.PlayerView.GetComponent<PlayerMoveController>();
            if (targetMove != null)
                targetMove.CancelCurMove();
            NavigationAgentComponent targetNavigation = targetPlayer.PlayerView.GetComponent<NavigationAgentComponent>();
            if (targetNavigation != null)
                targetNavigation.CancelActiveRequest();
            PlayerVO vo = targetPlayer.PlayerVO;
            Vector2 pos = new Vector2(_data.obj_desc_x, _data.obj_desc_y);
            targetPlayer.PlayerVO.toGridPos = pos;
            vo.curGridPos = pos;
            targetPlayer.AvatarView.MoveTo(targetToPos, 0.5f, 0f);
        }
    }

    /// <summary>
    /// Picks the clip from the caster's move direction, attaches the effect to the caster's effect
    /// layer at 0.7 scale and plays the skill sound. West-side directions use their east
    /// counterpart's clip and are mirrored with a negative x scale, so SOUTHWEST plays the
    /// SOUTHEAST clip flipped.
    /// </summary>
    protected void EffectSkill()
    {
        var effectOBJ = GetSkillEffect();
        var animation = effectOBJ.GetComponent<tk2dSpriteAnimator>();
        PlayerAniConifg.directionStatus releaseStatus = getSkillDirection();
        PlayerAniConifg.directionStatus tempStatus = releaseStatus;
        if (tempStatus == PlayerAniConifg.directionStatus.WEST)
        {
            tempStatus = PlayerAniConifg.directionStatus.EAST;
        }
        else if (tempStatus == PlayerAniConifg.directionStatus.NORTHWEST)
        {
            tempStatus = PlayerAniConifg.directionStatus.NORTHEAST;
        }
        else if (tempStatus == PlayerAniConifg.directionStatus.SOUTHWEST)
        {
            tempStatus = PlayerAniConifg.directionStatus.SOUTHEAST;
        }
        animation.DefaultClipId = animation.GetClipIdByName(tempStatus.ToString());
        animation.SetFrame(0);

        //-------special rate
        NGUITools.AddChild(this.releasePlayer.PlayerView.UEffectLayer, effectOBJ, false);
        effectOBJ.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        // Tests the original direction, not the remapped one, because the remap above has already
        // replaced the west-side values.
        if (releaseStatus.ToString() == "WEST" || releaseStatus.ToString() == "NORTHWEST" || releaseStatus.ToString() == "SOUTHWEST")
        {
            effectOBJ.transform.localScale = new Vector3(-Mathf.Abs(effectOBJ.transform.localScale.x), effectOBJ.transform.localScale.y, effectOBJ.transform.localScale.z);
        }
        else
        {
            effectOBJ.transform.localScale = new Vector3(Mathf.Abs(effectOBJ.transform.localScale.x), effectOBJ.transform.localScale.y, effectOBJ.transform.localScale.z);
        }
        MusicManager.instance.PlayMusic("110501_1");
    }
    /// <summary>
    /// Maps the caster's move to one of eight facings from the signs of the unit vector between its
    /// current and destination cells. Any move with both components nonzero counts as diagonal:
    /// from (2,2) to (5,3) the vector is (3,1), both positive, so NORTHEAST.
    /// </summary>
    private PlayerAniConifg.directionStatus getSkillDirection()
    {
        Vector2 targetPoint = new Vector2(_data.user_desc_x, _data.user_desc_y);
        Vector2 dir = (targetPoint - releasePlayer.PlayerVO.curGridPos).normalized;
        if (dir.x == 0 && dir.y > 0)
        {
            return PlayerAniConifg.directionStatus.NORTH;
        }
        else if (dir.x == 0 && dir.y < 0)
        {
            return PlayerAniConifg.directionStatus.SOUTH;
        }
        else if (dir.x > 0 && dir.y == 0)
        {
            return PlayerAniConifg.directionStatus.EAST;
        }
        else if (dir.x < 0 && dir.y == 0)
        {
            return PlayerAniConifg.directionStatus.WEST;
        }
        else if (dir.x > 0 && dir.y > 0)
        {
            return PlayerAniConifg.directionStatus.NORTHEAST;
        }
        else if (dir.x > 0 && dir.y < 0)
        {
            return PlayerAniConifg.directionStatus.SOUTHEAST;
        }
        else if (dir.x < 0 && dir.y > 0)
        {
            return PlayerAniConifg.directionStatus.NORTHWEST;
        }
        else if (dir.x < 0 && dir.y < 0)
        {
            return PlayerAniConifg.directionStatus.SOUTHWEST;
        }
        // Reached when the caster's current cell equals its destination, where normalizing the
        // zero vector yields (0,0).
        return PlayerAniConifg.directionStatus.NORTH;
    }
    /// <summary>
    /// 给单个提供的帮助方法
    /// </summary>
    /// <returns></returns>
    protected GameObject GetSkillEffect()
    {
        // Takes a pooled effect object. If the animation resource loads, it replaces the
        // animator's library; otherwise the pooled object keeps the library it already had.
        GameObject skillOBJ = Pool.Get(ResConfig.MAP_SKILL_EFFECT);
        tk2dSpriteAnimator skillAni = skillOBJ.GetComponent<tk2dSpriteAnimator>();
        tk2dSpriteAnimation res = ManagerTemplate<AniResManager>.instance.GetAssetAnimation("110501_1", AnimationResData.AniType.skill);
        if (res != null)
        {
            skillAni.Library = res;
        }
        return skillOBJ;
    }

}
