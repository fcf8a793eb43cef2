/*
 * Plays a skill's visuals in three stages, each a tick object. SkillEffectStage1Acion shows the
 * cast effect at the caster. SkillEffectStage2Acion flies a projectile from caster to target and,
 * on every exit path, queues SkillEffectStage3Acion. That stage shows the hit effect at the target
 * or ground cell, then retries FightManager.PlayHurtAction until it succeeds or gives up. All
 * three inherit BaseEffectAction, which resolves the avatars from the server records, caches the
 * skill config, and picks each stage's effect resource, sorting order and sound from that stage's
 * first configured entry.
 */
using System;
using Config;
using PrireLin;
using PrireLin.Interfaces;
using ZALMERIOUnitys;
using NetProtocol;
using UnityEngine;

/// <summary>
/// Shared state and lookups for one stage of one skill cast. EffectStage selects which config list
/// (begin, fly or end) every lookup reads, and "0" throughout means the stage has no effect
/// resource.
/// </summary>
public class BaseEffectAction : ITickObject
{
    public enum EffectLayer
    {
        none = 0,
        Up = 1,
        Down = 2,
    }
    /// <summary>
    /// 技能施放者
    /// </summary>
    protected GameObject releasePlayer;
    /// <summary>
    /// 技能目标
    /// </summary>
    protected GameObject targetPlayer;
    /// <summary>
    /// 技能ID
    /// </summary>
    protected long effectSkillId;

    protected MapAvatarData releaseAvatar;
    protected MapAvatarData targetAvatar;
    /// <summary>
    /// 目标数据
    /// </summary>
    protected TargetsList12402 targetData;
    /// <summary>
    /// 施法者数据
    /// </summary>
    protected User12402 releaseData;
    protected int EffectStage;//技能阶段

    /// <summary>
    /// Cached by SkillRes once a load succeeds; a failed load is tried again on the next access.
    /// </summary>
    private tk2dSpriteAnimation effectRes;

    /// <summary>
    /// Cached by GetSkillData. GetSkillDirection reads it directly, so it depends on an earlier
    /// GetSkillData call.
    /// </summary>
    private Skillcfg skillcfg;

    protected GameObject effectLayer;
    /// <summary>
    /// Resolves avatars at construction. The target is looked up only when target_id is positive. A
    /// ground-targeted cast (target_id 0) therefore leaves targetAvatar and targetPlayer null, and
    /// TargetPos uses the cell in pos_x/pos_y.
    /// </summary>
    public BaseEffectAction(User12402 releaseUser, TargetsList12402 tData, int stage)
    {
        this.EffectStage = stage;
        this.targetData = tData;
        this.releaseData = releaseUser;
        this.effectSkillId = releaseUser.skill_id;
        this.effectLayer = ManagerTemplate<MapSceneManager>.instance.SkillEffectLayer;
        if (releaseUser != null)
        {
            this.releaseAvatar = ManagerTemplate<MapSceneManager>.instance.getAvatarData(releaseUser.user_id,
                                                                                         (PlayerData.PlayerType)
                                                                                         (int)releaseUser.user_type);
        }
        if (targetData != null && targetData.target_id > 0)
        {
            this.targetAvatar = ManagerTemplate<MapSceneManager>.instance.getAvatarData(targetData.target_id,
                                                                                        (PlayerData.PlayerType)
                                                                                        (int)targetData.target_type);
        }
        if (releaseAvatar != null)
        {
            this.releasePlayer = releaseAvatar.AvatarView;
        }
        if (targetAvatar != null)
        {
            this.targetPlayer = targetAvatar.AvatarView;
        }
    }
    public virtual void Update() { }
    /// <summary>
    /// 获取自定义的技能配置
    /// </summary>
    /// <returns></returns>
    protected Skillcfg GetSkillData()
    {
        // Looks the config up by id first, then through the three-argument overload with 0, 0. A
        // miss on both leaves the cache null, so the next call tries again.
        if (skillcfg == null)
        {
            skillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(effectSkillId);
        }
        if (skillcfg == null)
        {
            //不清楚后台采用的技能表是如何实现的，这块做一个备用的跳出方式
            skillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(effectSkillId, 0, 0);
        }
        return skillcfg;
    }
    /// <summary>
    /// Reads the cached field without loading it, so a caller must have gone through GetSkillData
    /// first. In SkillEffectStage1Acion that happens through CanEffectStage in Update.
    /// </summary>
    protected int GetSkillDirection()
    {
        return skillcfg.direction;
    }
    /// <summary>
    /// 不同的效果，对应显示不同的技能效果资源
    /// </summary>
    protected string GetSkillEffectResID()
    {
        // Only the first entry of the stage's list is used: with EffectStage FLY and two flyResId
        // entries, the first entry's effectResId is returned, and an empty or missing list gives
        // "0".
        Skillcfg skillData = GetSkillData();
        if (skillData == null)
        {
            return "0";
        }
        if (EffectStage == (int)SkillEffectItem.SkillEffectType.BEGIN)
        {
            if (skillcfg.beginResId == null || skillcfg.beginResId.Count == 0)
                return "0";
            return skillcfg.beginResId[0].effectResId;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.FLY)
        {
            if (skillcfg.flyResId == null || skillcfg.flyResId.Count == 0)
                return "0";
            return skillcfg.flyResId[0].effectResId;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.END)
        {
            if (skillcfg.endResId == null || skillcfg.endResId.Count == 0)
                return "0";
            return skillcfg.endResId[0].effectResId;
        }
        return "0";
    }
    /// <summary>
    /// 不同的效果，对应显示不同的技能效果资源
    /// </summary>
    protected int GetEffectLayer()
    {
        // Follows GetSkillEffectResID but returns the entry's effectPosition, which callers use as
        // SortingOrder. It returns 0 when there is no config or entry, and Up (1) for a stage
        // outside begin, fly and end.
        Skillcfg skillData = GetSkillData();
        if (skillData == null)
        {
            return 0;
        }
        if (EffectStage == (int)SkillEffectItem.SkillEffectType.BEGIN)
        {
            if (skillcfg.beginResId == null || skillcfg.beginResId.Count == 0)
                return 0;
            return skillcfg.beginResId[0].effectPosition;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.FLY)
        {
            if (skillcfg.flyResId == null || skillcfg.flyResId.Count == 0)
                return 0;
            return skillcfg.flyResId[0].effectPosition;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.END)
        {
            if (skillcfg.endResId == null || skillcfg.endResId.Count == 0)
                return 0;
            return skillcfg.endResId[0].effectPosition;
        }
        return (int)EffectLayer.Up;//out of description
    }
    protected bool CanEffectStage()
    {
        return GetSkillEffectResID() != "0";
    }
    /// <summary>
    /// 给单个提供的帮助方法
    /// </summary>
    /// <returns></returns>
    protected GameObject GetSkillEffect(string effectName = "")
    {
        // An empty name selects the generic skill-effect prefab, and that same prefab is also
        // passed to Pool.Get as its second argument.
        if (effectName == String.Empty)
        {
            effectName = ResConfig.MAP_SKILL_EFFECT;
        }
        GameObject skillOBJ = Pool.Get(effectName, ResConfig.MAP_SKILL_EFFECT, null);
        tk2dSpriteAnimator skillAni = skillOBJ.GetComponent<tk2dSpriteAnimator>();
        if (SkillRes != null)
        {
            skillAni.Library = SkillRes;
        }
        return skillOBJ;
    }
    /// <summary>
    /// 只有我自己释放技能，才播放声音，否则角色太多会过滥
    /// </summary>
    protected void PlayerSkillSound()
    {
        // Plays only when the local player is the record's user_id or obj_id. The key joins the
        // skill id and the stage number, so skill 1234 at stage 2 plays "1234_2".
        if (this.releaseData.obj_id == PlayerManager.me.id || PlayerManager.me.id == this.releaseData.user_id)
        {
            MusicManager.instance.PlayMusic(effectSkillId + "_" + EffectStage);
        }
    }
    protected tk2dSpriteAnimation SkillRes
    {
        get
        {
            // Loads by the stage's resource id, even when that id is "0"; CanEffectSkill fails
            // whenever the result is null.
            if (effectRes == null)
            {
                effectRes = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(GetSkillEffectResID(), AnimationResData.AniType.skill);
            }
            return effectRes;
        }
    }
    public virtual bool CanEffectSkill()
    {
        // Base gate for every stage: the scene must be loaded, the shared effect layer present and
        // the stage's animation loaded. Subclasses add their own avatar checks.
        if (!MapSceneManager.IsSceneLoaded || effectLayer == null || SkillRes == null)
        {
            return false;
        }
        return true;
    }
    public Vector3 TargetPos
    {
        get
        {
            Vector3 targetPos = Vector3.zero;
            // A target_id of 0 marks a ground target, which uses the cell center of pos_x/pos_y.
            // Any other id uses the target body's world position, so targetAvatar must have been
            // resolved.
            if (targetData.target_id == 0)
            {
                targetPos = MapSceneManager.PathGrid.GetCellCenter((int)targetData.pos_x, (int)targetData.pos_y);
            }
            else
            {
                targetPos = targetAvatar.PlayerView.body.transform.position;
            }
            return targetPos;
        }
    }


}


/// <summary>
/// 单体或群体：发起技能和目标之间的数据传递
/// </summary>
public class BaseSEffectAction : ITickObject
{
    /// <summary>
    /// 技能施放者
    /// </summary>
    protected GameObject releasePlayer;
    /// <summary>
    /// 技能目标
    /// </summary>
    protected GameObject targetPlayer;
    /// <summary>
    /// 技能ID
    /// </summary>
    protected long effectSkillId;

    protected MapAvatarData releaseAvatar;
    protected MapAvatarData targetAvatar;
    /// <summary>
    /// 目标数据
    /// </summary>
    protected TargetsList12402 targetData;
    /// <summary>
    /// 施法者数据
    /// </summary>
    protected User12402 releaseData;
    protected int EffectStage;//技能阶段


    /// <summary>
    /// Unlike BaseEffectAction, it looks up both avatars unconditionally and keeps no GameObject
    /// references. tData is read here, so it cannot be null.
    /// </summary>
    public BaseSEffectAction(User12402 releaseUser, TargetsList12402 tData, int stage)
    {
        this.EffectStage = stage;
        this.releaseData = releaseUser;
        this.targetData = tData;
        this.effectSkillId = releaseUser.skill_id;
        this.releaseAvatar = ManagerTemplate<MapSceneManager>.instance.getAvatarData(releaseUser.user_id,
                                                                                     (PlayerData.PlayerType)(int)
                                                                                     releaseUser.user_type);
        this.targetAvatar = ManagerTemplate<MapSceneManager>.instance.getAvatarData(targetData.target_id,
                                                                                    (PlayerData.PlayerType)(int)
                                                                                    targetData.target_type);
    }
    public void Update() { }

    /// <summary>
    /// 获取自定义的技能配置
    /// </summary>
    /// <returns></returns>
    protected GameSkill GetSkillData()
    {
        // Fetched from SkillManager on every call, with no caching. GetSkillDirection and
        // GetSkillEffectResID use the result directly, so the skill id must be known to
        // SkillManager.
        return ManagerTemplate<SkillManager>.instance.GetSkillInfo(this.effectSkillId);
    }
    protected int GetSkillDirection()
    {
        return GetSkillData().skillcfg.direction;
    }
    /// <summary>
    /// 不同的效果，对应显示不同的技能效果资源
    /// </summary>
    protected string GetSkillEffectResID()
    {
        Skillcfg skillData = GetSkillData().skillcfg;
        if (EffectStage == (int)SkillEffectItem.SkillEffectType.BEGIN)
        {
            if (skillData.beginResId == null || skillData.beginResId.Count == 0)
                return "0";
            return skillData.beginResId[0].effectResId;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.FLY)
        {
            if (skillData.flyResId == null || skillData.flyResId.Count == 0)
                return "0";
            return skillData.flyResId[0].effectResId;
        }
        else if (EffectStage == (int)SkillEffectItem.SkillEffectType.END)
        {
            if (skillData.endResId == null || skillData.endResId.Count == 0)
                return "0";
            return skillData.endResId[0].effectResId;
        }
        // A stage other than begin, fly or end gives the empty string rather than "0", so
        // CanEffectStage reports true for it.
        return string.Empty;
    }
    protected bool CanEffectStage()
    {
        return GetSkillEffectResID() != "0";
    }
}

/// <summary>
/// 单体或群体技能的阶段1：施法效果
/// </summary>
public class SkillEffectStage1Acion : BaseEffectAction
{
    public SkillEffectStage1Acion(User12402 releaseUser)
        : base(releaseUser, null, (int)SkillEffectItem.SkillEffectType.BEGIN)
    { }
    public override void Update()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        // Runs once: it deregisters first, then plays the effect only if the caster's avatar, view
        // and the stage's resource all exist.
        if (CanEffectSkill() && CanEffectStage())
        {
            EffectSkill();
        }

    }
    public override bool CanEffectSkill()
    {
        return base.CanEffectSkill() && releaseAvatar != null && releasePlayer != null && releaseAvatar.PlayerView != null;
    }
    /// <summary>
    /// Builds the cast effect and plays the sound. It places the effect either on the caster's own
    /// effect layer or on the shared layer at the caster's position. It returns early if the caster
    /// has no animation controller or the effect has no animator.
    /// </summary>
    protected void EffectSkill()
    {
        PlayerAnimationContoller playerAnimation = releasePlayer.GetComponent<PlayerAnimationContoller>();
        if (playerAnimation == null)
        {
            return;
        }
        GameObject skillOBJ = GetSkillEffect();
        if (skillOBJ == null)
        {
            return;
        }

        PlayerSkillSound();

        var animation = skillOBJ.GetComponent<tk2dSpriteAnimator>();
        if (animation == null)
        {
            return;
        }
        int direction = GetSkillDirection();
        // Only configs whose direction is 8 choose a clip by the caster's facing; others keep the
        // animator's default clip. West-side facings use the east clip here and are mirrored
        // further down.
        if (direction == 8)
        {
            PlayerAniConifg.directionStatus releaseStatus = playerAnimation.directionStatus;
            if (playerAnimation.directionStatus == PlayerAniConifg.directionStatus.WEST)
            {
                releaseStatus = PlayerAniConifg.directionStatus.EAST;
            }
            else if (playerAnimation.directionStatus == PlayerAniConifg.directionStatus.NORTHWEST)
            {
                releaseStatus = PlayerAniConifg.directionStatus.NORTHEAST;
            }
            else if (playerAnimation.directionStatus == PlayerAniConifg.directionStatus.SOUTHWEST)
            {
                releaseStatus = PlayerAniConifg.directionStatus.SOUTHEAST;
            }

            animation.DefaultClipId = animation.GetClipIdByName(releaseStatus.ToString());
        }

        animation.SetFrame(0);

        //-------special rate
        string resID = GetSkillEffectResID();
        // This resource is parented to the caster's own effect layer, so its position and scale
        // are left as they are. Every other resource is placed once, at the caster's position, on
        // the shared layer.
        if (resID == "121101_1")
        {
            if (this.releaseAvatar.PlayerView != null)
            {
                NGUITools.AddChild(this.releaseAvatar.PlayerView.UEffectLayer, skillOBJ, false);
            }
        }
        else
        {
            NGUITools.AddChild(this.effectLayer, skillOBJ, false);
            skillOBJ.transform.position = releaseAvatar.AvatarView.transform.position;
            //防止角色特写时候盖住技能,给一个深度偏移
            if (resID == "121001_1")
            {
                // Vector3.back is (0, 0, -1), so this shifts the effect by -1 on z; all other
                // resources get a further -0.003 on top.
                skillOBJ.transform.position += Vector3.back;
            }
            else
            {
                skillOBJ.transform.position += Vector3.back + Vector3.back * 0.003f;
            }
            if (resID == "120701_1")
            {
                skillOBJ.transform.localPosition += Vector3.up * 60;
                skillOBJ.transform.localScale = new Vector3(50, 50, 1);
            }
            else if (resID == "110201_1")
            {
                skillOBJ.transform.localScale = new Vector3(90, 90, 1);
            }
            else //统一处理技能大小
            {
                skillOBJ.transform.localScale = new Vector3(70, 70, 1);
            }
        }
        // Mirroring runs after the scale assignments, because those assignments would otherwise
        // overwrite the flipped sign. On the 121101_1 path it flips the pooled object's existing
        // scale.
        if (direction == 8)
        {
            if (playerAnimation.directionStatus.ToString() == "WEST" || playerAnimation.directionStatus.ToString() == "NORTHWEST" || playerAnimation.directionStatus.ToString() == "SOUTHWEST")
            {
                skillOBJ.transform.localScale = new Vector3(-Mathf.Abs(skillOBJ.transform.localScale.x), skillOBJ.transform.localScale.y, skillOBJ.transform.localScale.z);
            }
            else
            {
                skillOBJ.transform.localScale = new Vector3(Mathf.Abs(skillOBJ.transform.localScale.x), skillOBJ.transform.localScale.y, skillOBJ.transform.localScale.z);
            }
        }

        skillOBJ.GetComponent<tk2dSprite>().SortingOrder = GetEffectLayer();

    }
}


/// <summary>
/// 单体或群体技能的阶段2
/// </summary>
public class SkillEffectStage2Acion : BaseEffectAction
{
    /// <summary>
    /// Ticks counted since the projectile was created; compared with flyIndex to end the flight.
    /// </summary>
    private int index = 0;
    private GameObject skillView;
    /// <summary>
    /// Flight length in ticks, set to distance * 6 when the projectile is created.
    /// </summary>
    private float flyIndex = 0;
    /// <summary>
    /// Shared by all flight actions. It caps concurrent projectiles at 30, and Destroy decrements
    /// it.
    /// </summary>
    public static int curEffectCount = 0;
    public SkillEffectStage2Acion(User12402 releaseUser, TargetsList12402 tData)
        : base(releaseUser, tData, (int)SkillEffectItem.SkillEffectType.FLY)
    {

    }
    /// <summary>
    /// The fly stage needs a real target avatar with a body. Ground-targeted casts (target_id 0)
    /// fail here and go straight to the hit stage through Destroy.
    /// </summary>
    public override bool CanEffectSkill()
    {
        return base.CanEffectSkill() && releaseAvatar != null && releasePlayer != null && targetData.target_id > 0 && targetAvatar != null && targetPlayer != null && targetAvatar.PlayerView != null && targetAvatar.PlayerView.body != null;
    }
    public override void Update()
    {
        // Any exception also ends in Destroy, so the hit stage still gets queued.
        try
        {
            if (!CanEffectSkill())
            {
                this.Destroy();
            }
            else if (!CanEffectStage())// not effert object
            {
                this.Destroy();
            }
            //启动技能特效
            else
            {
                string resID = GetSkillEffectResID();
                if (resID != String.Empty)
                {
                    // The first valid tick creates the projectile, and each later tick counts up
                    // until index passes flyIndex. With distance 2.5, flyIndex is 15, and "index++
                    // > 15" is first true when index was 16, on the 17th tick after creation.
                    if (this.skillView == null)
                    {
                        EffectSkill();
                    }
                    else if (index++ > flyIndex)
                    {
                        Destroy();
                    }

                }
                else
                {
                    this.Destroy();
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("Error:   " + e.Message);
            Destroy();
        }
    }
    /// <summary>
    /// Single exit for every path: it deregisters, returns the projectile to the pool, lowers the
    /// shared count without going below 0, and queues the hit stage for the same caster and target.
    /// </summary>
    private void Destroy()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        if (this.skillView)
        {
            Pool.Recycle(this.skillView, false);
            this.skillView = null;
        }
        if (curEffectCount > 0)
            curEffectCount--;
        ZALMERIOBaseEngine.AddTickObject(new SkillEffectStage3Acion(releaseData, targetData));
    }
    protected void EffectSkill()
    {
        // The counter is incremented before the check. Destroy undoes that on the rejected path,
        // so the count stays balanced.
        curEffectCount++;
        // At most 30 projectiles are shown at once; a 31st is dropped and moves straight on to the
        // hit stage.
        if (curEffectCount > 30)
        {
            Destroy();
            return;
        }
        string resID = GetSkillEffectResID();
        PlayerAnimationContoller playerAnimation = releasePlayer.GetComponent<PlayerAnimationContoller>();

        skillView = GetSkillEffect(resID);

        skillView.name = resID;
        // The qualified call is required, because inside this class the bare name Destroy refers
        // to the private parameterless method.
        if (skillView.GetComponent<AnimationWathcher>())
        {
            UnityEngine.Object.Destroy(skillView.GetComponent<AnimationWathcher>());
        }
        if (!skillView.GetComponent<Recycler>())
        {
            skillView.AddComponent<Recycler>();
        }
        tk2dSpriteAnimator skillAni = skillView.GetComponent<tk2dSpriteAnimator>();
        skillAni.DefaultClipId = skillAni.GetClipIdByName(resID);



        // Both point and end are the target's position at creation time, so the projectile is not
        // re-aimed if the target moves during the flight.
        Vector3 start = this.releasePlayer.transform.position;
        Vector3 point = this.TargetPos;
        Vector3 end = this.TargetPos;
        ///**刚开始技能朝向*/
        Vector3 interim = start - point;
        float rotateSkillStartValue = 0;
        if (resID == "131401_2")
        {
            rotateSkillStartValue = 180.0f;

        }
        else if (resID == "150016_2")
        {
            rotateSkillStartValue = 270.0f;
        }
        else
        {
            rotateSkillStartValue = 90.0f;
        }
        // Angle of the target-to-caster vector in degrees, plus a per-resource offset. For a
        // target straight to the right, interim is (-d, 0), Atan2 gives 180, and the default
        // offset of 90 makes 270.
        float rotateToStartSkillValue = (Mathf.Atan2(interim.y, interim.x) / 3.1415927f) * 180f + rotateSkillStartValue;


        //重新设置人物朝向，因为有跳跃的特效，人物会朝向罢工。
        Vector3 interimAni = end - start;
        float distance = interimAni.magnitude;
        //========================技能飞行速度
        flyIndex = distance * 6;
        // Turns the caster toward the target and switches it to the attack pose while the
        // projectile flies.
        playerAnimation.changeDirectionStatus(interimAni.x, interimAni.y);
        playerAnimation.changeActionStatus(PlayerAniConifg.actionStatus.ATTACK);


        NGUITools.AddChild(this.effectLayer, skillView, false);

        this.skillView.transform.position = this.releasePlayer.transform.position;

        // Starts at scale 2 at the caster's position and grows to 40 while it travels to a point
        // 0.1 above the target.
        this.skillView.transform.localScale = new Vector3(2, 2, 0);
        //从小变成大
        skillView.ScaleTo(new Vector3(40, 40, 0), 0.2f, 0f);

        //处理角度
        skillView.RotateTo(new Vector3(0, 0, rotateToStartSkillValue), 0f, 0f);
        //移动技能特效的OBJ

        skillView.MoveTo(end + Vector3.up * 0.1f, distance, 0f);
        skillView.GetComponent<tk2dSprite>().SortingOrder = GetEffectLayer();
    }
}

/// <summary>
/// 单体或群体技能的阶段3：命中效果
/// </summary>
public class SkillEffectStage3Acion : BaseEffectAction
{
    /// <summary>
    /// False until the first Update plays the effect; later ticks handle the hurt timing.
    /// </summary>
    private bool _isEffectSkill;

    /// <summary>
    /// Counts failed PlayHurtAction attempts; once it passes 240, the action gives up.
    /// </summary>
    private int _processIndex;

    private int curDelayCount = 0;
    public SkillEffectStage3Acion(User12402 releaseUser, TargetsList12402 tData)
        : base(releaseUser, tData, (int)SkillEffectItem.SkillEffectType.END)
    { }

    public override void Update()
    {
        // The first tick plays the hit effect once. An exception is logged, and the action still
        // moves on to the hurt phase.
        if (!_isEffectSkill)
        {
            _isEffectSkill = true;
            try
            {
                if (CanEffectSkill() && CanEffectStage())
                {
                    EffectSkill();
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("Error:   " + e.Message);
            }
        }
        else
        {
            var config = GetSkillData();
            // Waits while curDelayCount has not exceeded delayHurt. With delayHurt 3, it holds for
            // the four ticks counting 0 to 3, and the fifth tick after the effect calls
            // PlayHurtAction. A null config skips the wait.
            if (config != null && config.delayHurt >= curDelayCount++)//表示反馈数据延迟太大
            { }
            else
            {
                // Retries every tick until FightManager accepts the hurt action, or until the
                // 242nd failed attempt. A null releaseData ends the action at once.
                if (releaseData != null && !ManagerTemplate<FightManager>.instance.PlayHurtAction(releaseData.user_id, releaseData.user_type, releaseData.skill_id))
                {
                    if (_processIndex++ > 240)
                    {
                        ZALMERIOBaseEngine.RemoveTickObject(this);
                    }
                }
                else
                {
                    ZALMERIOBaseEngine.RemoveTickObject(this);
                }
            }
        }
    }
    public override bool CanEffectSkill()
    {
        // Accepts either a resolved target avatar with a view, or a ground target (target_id 0)
        // with a positive pos_x.
        return base.CanEffectSkill() && ((targetData.target_id > 0 && targetAvatar != null && targetPlayer != null && targetAvatar.PlayerView != null) || (targetData.target_id == 0 && targetData.pos_x > 0));
    }
    protected void EffectSkill()
    {

        GameObject skillOBJ = GetSkillEffect();
        PlayerSkillSound();
        var animation = skillOBJ.GetComponent<tk2dSpriteAnimator>();
        animation.DefaultClipId = animation.GetClipIdByName(GetSkillEffectResID());
        animation.SetFrame(0);

        NGUITools.AddChild(this.effectLayer, skillOBJ, false);
        skillOBJ.transform.position = TargetPos;
        string resID = GetSkillEffectResID();
        //special rate
        skillOBJ.transform.localScale = new Vector3(70, 70, 1);
        if (resID == "120701_3")
        {
            skillOBJ.transform.position += Vector3.up * 0.36f + Vector3.right * 0.01f;
            skillOBJ.transform.localScale = new Vector3(50, 50, 1);
        }
        if (resID == "131401_3" || resID == "150016_3")
        {
            skillOBJ.transform.position += Vector3.up * 0.1f;
            skillOBJ.transform.localScale = new Vector3(30, 30, 1);
        }
        if (resID == "150016_3")
        {
            skillOBJ.transform.position += Vector3.up * 0.02f;
        }
        skillOBJ.GetComponent<tk2dSprite>().SortingOrder = GetEffectLayer();
    }
}
