/*
 * Plays the visual side of one turn-based skill as tick objects, one per stage. The base class
 * resolves the skill config, picks the effect resource for its stage (1 cast, 2 flight, 3 impact),
 * and prepares a pooled, animated effect object. Stage 1 plays a cast effect on the releaser once.
 * Stage 2 always hands off to a new Stage 3. It first animates a projectile only for resource
 * "131401_2", otherwise it hands off on its first tick. Stage 3 plays the impact effect when one
 * exists, then shows the damage number and updates the target's HP bar. Each stage unregisters
 * itself from the engine when done.
 */
using UnityEngine;
using PrireLin.Interfaces;
using PrireLin;
using Config;

/// <summary>
/// Base for the three stages. It shares the config lookup, the resource-id choice and effect object
/// setup.
/// </summary>
public class BaseTurnEffect : ITickObject
{

    protected GameObject releasePlayer;

    protected GameObject targetPlayer;

    protected long effectSkillId;

    /// <summary>
    /// Chooses the begin, fly or end resource list in GetSkillEffectResID. Any other value yields
    /// no effect.
    /// </summary>
    protected int EffectStage;

    /// <summary>
    /// Animation library cache filled by SkillRes.
    /// </summary>
    private tk2dSpriteAnimation effectRes;

    private Skillcfg skillcfg;

    protected GameObject effectLayer;

    protected TurnBaseFightAction curAction;

    public BaseTurnEffect(GameObject release, GameObject target, TurnBaseFightAction action, int stage)
    {
        this.releasePlayer = release;
        this.targetPlayer = target;
        this.curAction = action;
        this.EffectStage = stage;
        this.effectSkillId = action.skillID;
        effectLayer = GameObject.Find(ResConfig.MAP_PATH);
    }

    public virtual void Update()
    {

    }

    /// <summary>
    /// Tries the single-argument lookup first, then the (id, 0, 0) form. A found config is cached.
    /// A null result is retried on the next call.
    /// </summary>
    protected Skillcfg GetSkillData()
    {

        if (skillcfg == null)
        {
            skillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(effectSkillId);
        }

        if (skillcfg == null)
        {
            skillcfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(effectSkillId, 0, 0);
        }

        return skillcfg;

    }

    /// <summary>
    /// Reads the cached field without loading it, so GetSkillData must already have run. In Stage 1
    /// that happens inside GetSkillEffect.
    /// </summary>
    protected int GetSkillDirection()
    {
        return skillcfg.direction;
    }


    /// <summary>
    /// "0" is the no-effect marker. It is returned for a missing config, an empty or null list for
    /// the stage, or a stage outside 1–3. Only the first entry of each list is used.
    /// </summary>
    protected string GetSkillEffectResID()
    {
        if (GetSkillData() == null)
        {
            return "0";
        }

        if (EffectStage == 1)
        {
            if (skillcfg.beginResId == null || skillcfg.beginResId.Count == 0)
            {
                return "0";
            }

            return skillcfg.beginResId[0].effectResId;
        }

        if (EffectStage == 2)
        {
            if (skillcfg.flyResId == null || skillcfg.flyResId.Count == 0)
            {
                return "0";
            }

            return skillcfg.flyResId[0].effectResId;
        }

        if (EffectStage == 3)
        {
            if (skillcfg.endResId == null || skillcfg.endResId.Count == 0)
            {
                return "0";
            }

            return skillcfg.endResId[0].effectResId;
        }

        return "0";
    }

    /// <summary>
    /// True when this stage has an effect resource.
    /// </summary>
    protected bool CanEffectStage()
    {
        return GetSkillEffectResID() != "0";
    }

    protected GameObject GetSkillEffect()
    {
      

        // Effect objects come from the shared pool under the MAP_SKILL_EFFECT key.
        GameObject effectEntity = Pool.Get(ResConfig.MAP_SKILL_EFFECT);
        
        tk2dSpriteAnimator effectAni = effectEntity.GetComponent<tk2dSpriteAnimator>();
        // Any Recycler component is destroyed before use.
        if (effectEntity.GetComponent<Recycler>() != null)
        {
            GameObject.Destroy(effectEntity.GetComponent<Recycler>());
        }
        tk2dSprite sprite = effectEntity.GetComponent<tk2dSprite>();
        sprite.SortingOrder = 12;
        // Gives the animator the library loaded for this stage's resource.
        effectAni.Library = SkillRes;

        // Sound plays only for the local player's own skills, keyed as skillId_stage. For example,
        // skill 120701 at stage 1 gives "120701_1".
        if (curAction.releaseID == PlayerManager.me.id)
        {
            MusicManager.instance.PlayMusic(effectSkillId.ToString() + "_" + EffectStage.ToString(), 10, -1f);
        }

        return effectEntity;
    }
 

    /// <summary>
    /// Loaded on first access for this stage's resource id and cached. A null load is retried on
    /// the next access.
    /// </summary>
    protected tk2dSpriteAnimation SkillRes
    {
        get
        {
            if (effectRes == null)
            {
                effectRes = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(GetSkillEffectResID(), AnimationResData.AniType.skill, null, string.Empty);
            }

            return effectRes;
        }
    }

    /// <summary>
    /// The base check needs only the animation library. Each stage adds checks for the objects it
    /// touches.
    /// </summary>
    public virtual bool CanEffectSkill()
    {

        if (SkillRes == null)
        {
            return false;
        }

        return true;
    }


}

/**
 * 技能释放使用阶段
 */

public class TurnEffectStage1 : BaseTurnEffect
{
    /// <summary>
    /// Guards against playing twice. Update also unregisters first, so the effect is attempted on
    /// one tick only.
    /// </summary>
    bool IsSkillEffected = false;

    public TurnEffectStage1(GameObject releaseUser, TurnBaseFightAction action)
        : base(releaseUser, null, action, 1)
    {

       
    }

    public override void Update()
    {
        // Unregisters before anything else, so a failed check does not leave the object ticking.
        ZALMERIOBaseEngine.RemoveTickObject(this);
        if (!IsSkillEffected && CanEffectSkill() && CanEffectStage())
        {
            EffectSkill();
        }
    }

    public override bool CanEffectSkill()
    {
        return base.CanEffectSkill() && releasePlayer != null;
    }

    protected void EffectSkill()
    {
      

        IsSkillEffected = true;
        TurnBasedAniController animCtr = releasePlayer.GetComponent<TurnBasedAniController>();
        TurnBasedPlayerView view = releasePlayer.GetComponent<TurnBasedPlayerView>();

        GameObject effectEntity = GetSkillEffect();
        tk2dSpriteAnimator effectAni = effectEntity.GetComponent<tk2dSpriteAnimator>();

        // Direction 8 means the effect follows the releaser's facing. WEST uses the EAST clip and
        // is mirrored by the scale step further down.
        int skillDir=GetSkillDirection();
        if (skillDir == 8)
        {
            PlayerAniConifg.directionStatus dir = animCtr.directionStatus;
            if (animCtr.directionStatus == PlayerAniConifg.directionStatus.WEST)
            {
                dir = PlayerAniConifg.directionStatus.EAST;
            }
            effectAni.Play(effectAni.GetClipByName(dir.ToString()));
        }
        // Restarts the current clip from its first frame. For non-8 directions, that is whatever
        // clip the pooled animator holds.
        effectAni.PlayFromFrame(0);

        string effectResID = GetSkillEffectResID();

        NGUITools.AddChild(view.UEffectLayer, effectEntity, false);

        // This offset is applied after AddChild, so the lift is relative to the releaser's effect
        // layer.
        if (effectResID == "120701_1")
        {
            effectEntity.transform.localPosition += Vector3.up * 0.5f;
            effectEntity.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }

        // Uses Abs so the sign is set explicitly: negative x for WEST, positive otherwise. A
        // pooled object that kept an earlier mirrored scale is corrected either way.
        if (skillDir == 8)
        {
            if (animCtr.directionStatus.ToString() == "WEST")
            {
                effectEntity.transform.localScale = new Vector3(-Mathf.Abs(effectEntity.transform.localScale.x), effectEntity.transform.localScale.y, effectEntity.transform.localScale.z);
            }
            else
            {
                effectEntity.transform.localScale = new Vector3(Mathf.Abs(effectEntity.transform.localScale.x), effectEntity.transform.localScale.y, effectEntity.transform.localScale.z);
            }
        }

       

    }
    

}

/**
 * 技能伤害显示，飞行阶段
 */
public class TurnEffectStage2 : BaseTurnEffect
{
    

    /// <summary>
    /// Ticks counted since the projectile launched.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// The launched projectile. Null until EffectSkill runs, so Update knows whether to launch or
    /// wait.
    /// </summary>
    private GameObject skillView;

    /// <summary>
    /// Tick budget for the flight, set to twice the launch distance.
    /// </summary>
    private float flyIndex=0;

    public TurnEffectStage2(GameObject releaseUser, GameObject target, TurnBaseFightAction action)
        : base(releaseUser,target,action,2)
    {

    }

    public override bool CanEffectSkill()
    {
        return base.CanEffectSkill() && targetPlayer != null && releasePlayer != null;
    }

    public override void Update()
    {

        // Missing objects or library skip straight to Stage 3 so the damage still shows.
        if (!CanEffectSkill())
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage3(releasePlayer, targetPlayer, curAction));
        }
        else
        {
            if (!CanEffectStage())
            {
                ZALMERIOBaseEngine.RemoveTickObject(this);
                ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage3(releasePlayer, targetPlayer, curAction));

                return;
            }


            string effectResID = GetSkillEffectResID();

            // Only this resource gets an animated projectile. Every other fly resource hands off
            // to Stage 3 on its first tick.
            if (effectResID == "131401_2")
            {
                if (skillView == null)
                {
                    EffectSkill();
                }
                else
                {
                    index++;
                    // The projectile is removed once index - 1 exceeds the budget. Example:
                    // distance 3 gives flyIndex 6, so it is destroyed on the 8th tick after launch
                    // (8 - 1 = 7 > 6).
                    if (index - 1 > flyIndex)
                    {
                        ZALMERIOBaseEngine.RemoveTickObject(this);
 
                        GameObject.Destroy(skillView);
                        ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage3(releasePlayer, targetPlayer, curAction));
                    }
                }
            }
            else
            {
                ZALMERIOBaseEngine.RemoveTickObject(this);
                ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage3(releasePlayer, targetPlayer, curAction));
            }
        }
    }


    protected void EffectSkill()
    {

 
        

        TurnBasedAniController animCtr = releasePlayer.GetComponent<TurnBasedAniController>();
        TurnBasedPlayerView view = releasePlayer.GetComponent<TurnBasedPlayerView>();

        TurnBasedPlayerView tview = targetPlayer.GetComponent<TurnBasedPlayerView>();

        skillView = GetSkillEffect();

        // Removes the AnimationWathcher component from the projectile.
        GameObject.Destroy(skillView.GetComponent<AnimationWathcher>());

        tk2dSpriteAnimator effectAni = skillView.GetComponent<tk2dSpriteAnimator>();
        var resId=GetSkillEffectResID();
        effectAni.Play(effectAni.GetClipByName(resId));


        // Points from the target back to the releaser. The per-resource offset below turns it into
        // the sprite's rotation.
        Vector3 vector = (releasePlayer.transform.position - targetPlayer.transform.position);


        float ro = 0;

        if (resId=="131401_2")
        {
            ro = 180;
        }
        else if (resId == "150016_2")
        {
            ro = 270;
        }
        else
        {
            ro = 90;
        }


        // Example: a target directly right of the releaser gives the vector (-d, 0). Atan2 then
        // gives 180°, and with ro 180 the angle is 360°.
        float angle = Mathf.Atan2(vector.y, vector.x) / Mathf.PI * 180+ro;

        Vector3 vTarget = (targetPlayer.transform.position - releasePlayer.transform.position);

        float dis=vTarget.magnitude;

        // The budget grows with distance, so longer shots wait more ticks before handing off.
        flyIndex = dis * 2f;
        // Puts the releaser into its attack animation while the projectile flies.
        animCtr.changeActionStatus(PlayerAniConifg.actionStatus.ATTACK);

        GameObject effectLayer =view.UEffectLayer;

        NGUITools.AddChild(effectLayer, skillView, false);
        // Starts at 0.1 scale and grows to 0.5 over 0.2.
        skillView.transform.localScale = new Vector3(0.1f, 0.1f, 0);
        skillView.ScaleTo(new Vector3(0.5f, 0.5f, 0), 0.2f,0);
        skillView.RotateTo(new Vector3(0, 0, angle), 0, 0);

        // Aims at the target's body, lifted 0.1. The dis / 4 argument grows with distance.
        skillView.MoveTo(tview.body.transform.position + Vector3.up * 0.1f, dis / 4f, 0);
        // Sets the starting spot 0.5 above the effect layer's origin, after the move was started.
        skillView.transform.localPosition = new Vector3(0, 0.5f, 0);
    }
  
    
}


/**
 * 血量及技能效果展示
 */
public class TurnEffectStage3 : BaseTurnEffect
{
    /// <summary>
    /// Always the final stage. It is created by Stage 2 or by other code.
    /// </summary>
    public TurnEffectStage3(GameObject releaseUser, GameObject target, TurnBaseFightAction action)
        : base(releaseUser, target, action,3)
    {

    }

    public override void Update()
    {
        // Unregisters first, so this stage runs for a single tick.
        ZALMERIOBaseEngine.RemoveTickObject(this);

        if (CanEffectStage()&&CanEffectSkill())
        {
            EffectSkill();
        }
        // Damage is shown even when there is no impact effect. EffectHurt does its own target
        // check.
        EffectHurt();
    }

    private void EffectHurt()
    {

        if (targetPlayer != null)
        {
            // The damage number comes from the pool and is parented under the target's name label.
            GameObject effectobj =Pool.Get(ResConfig.PLAYER_HURT_ANI);
            NumberEffectView numberview=effectobj.GetComponent<NumberEffectView>();
            TurnBasedPlayerView tview = targetPlayer.GetComponent<TurnBasedPlayerView>();

            GameObject titleNameObj = tview.playerName.gameObject;

            numberview.SetEffectType(NumberEffectView.EffectType.normalHurt);

            NGUITools.AddChild(titleNameObj, effectobj, false);

            // Drifts the number sideways in the direction from releaser to target. For example, a
            // target straight to the right gives dir.x 1 and a tween end of (60, 20, 0).
            Vector3 dir = (targetPlayer.transform.localPosition - releasePlayer.transform.localPosition).normalized;

            TweenPosition position = effectobj.GetComponent<TweenPosition>();
            TweenScale scale = effectobj.GetComponent<TweenScale>();
            position.to = new Vector3(dir.x * 60, 20, 0);
            scale.to = new Vector3(0.6f, 0.6f, 0);
            effectobj.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            numberview.SetNumber(curAction.hurtValue.ToString(), NumberEffectView.ColorType.red, string.Empty);
            numberview.Container.transform.localPosition = numberview.Container.transform.localPosition + Vector3.left * 60;
            // The HP bar receives the same hurt value that the number shows.
            tview.updateHP(curAction.hurtValue);
        }
       

    }


    public override bool CanEffectSkill()
    {
        return base.CanEffectSkill() &&   targetPlayer != null ;
    }

    protected void EffectSkill()
    {

        if (targetPlayer != null)
        {
            GameObject effectEntity = GetSkillEffect();
            tk2dSpriteAnimator effectAni = effectEntity.GetComponent<tk2dSpriteAnimator>();

            TurnBasedPlayerView view = targetPlayer.GetComponent<TurnBasedPlayerView>();

            string resID = GetSkillEffectResID();
            // Setting the default clip as well as playing it keeps the animator on the impact
            // clip.
            effectAni.DefaultClipId = effectAni.GetClipIdByName(resID);
            effectAni.Play(effectAni.GetClipByName(resID));
            NGUITools.AddChild(view.UEffectLayer, effectEntity, false);
            // The two resource checks are independent. "120701_3" also falls into the else branch
            // below, so it ends up 0.46 higher and 0.01 to the right, at half scale.
            if (resID == "120701_3")
            {
                effectEntity.transform.position += Vector3.up * 0.36f + Vector3.right * 0.01f;
                effectEntity.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            }
            if (resID == "110401_3")
            {
                 // Unlike Stage 1, these offsets change the world position after parenting.
                 effectEntity.transform.position += Vector3.back;
                 effectEntity.transform.position += Vector3.down * 0.1f;
            }
            else
            {
                effectEntity.transform.position += Vector3.up * 0.1f;
            }
         
        }
    }

}
