/*
 * Keeps one sprite part of a character (such as BODY, WING or PET) playing the clip that matches
 * the parent's animation controller. Start caches the parent's PlayerVO, PlayerView and
 * controller. UpdatePartView assigns a tk2d animation library, either from a pooled prefab or from
 * AniResManager, and hands OnResLoadComp to the manager so a library that arrives later can be
 * applied; Reset removes that callback again. Each Update compares the library, direction, action
 * and ride-show flag with the values it last saw and calls MotionChange on any change.
 * MotionChange picks the clip named direction_action, mirrors west-facing directions onto east
 * clips, and rotates the transform. The BODY part also ends one-shot attack and hurt clips by
 * switching the controller back to idle.
 */
using System;
using UnityEngine;

public class AnimationFollow : MonoBehaviour
{
    private string curResID;

    private string curPath;

    /// <summary>
    /// The direction and action Update last applied; when either differs from the controller's
    /// current value, the clip is changed.
    /// </summary>
    private PlayerAniConifg.actionStatus lastActionStatus;

    private PlayerAniConifg.directionStatus lastDirectionStatus;

    private PlayerAnimationContoller playerAniControl;

    [HideInInspector]
    public GameObject player;

    private bool lastRidingState;

    private string lastNamePrefix;

    private tk2dSpriteAnimator partAnimator;

    private tk2dSprite partSprite;

    private PlayerVO playerVO;

    private PlayerView playerView;

    /// <summary>
    /// The library Update last saw; when UpdatePartView or OnResLoadComp swaps the library, the
    /// current state is replayed from the new one.
    /// </summary>
    private tk2dSpriteAnimation lastAniLibrary;

    /// <summary>
    /// The ride-show flag last seen for Player-type owners; toggling it swaps between riding and
    /// normal clip names.
    /// </summary>
    private bool LastPetStatus;

    private bool IsLibUpdate;

    private string curAssetName;

    /// <summary>
    /// True when the owner's career is 100; set once in Start. It keeps the "_RES" attack clip
    /// variant from being chosen.
    /// </summary>
    private bool bPlayerIsWarrior;

    /// <summary>
    /// Asset id of the current library, and the id under which OnResLoadComp is registered with
    /// AniResManager; empty after Reset.
    /// </summary>
    private string AnimationResID;

    private string AnimationName;

    private AnimationResData.AniType AnimationType;

    public string GetAniResID
    {
        get
        {
            return this.AnimationResID;
        }
    }

    public AnimationFollow()
    {
        this.curResID = string.Empty;
        this.curPath = string.Empty;
    }

    /// <summary>
    /// PlayerView is read without a null check, so the parent must carry one; PlayerVO is optional
    /// here.
    /// </summary>
    private void Start()
    {
        this.playerVO = base.transform.parent.GetComponent<PlayerVO>();
        if (this.playerVO != null)
        {
            this.bPlayerIsWarrior = (this.playerVO.career == 100);
        }
        this.playerView = base.transform.parent.GetComponent<PlayerView>();
        this.playerAniControl = this.playerView.AniControl;
        this.partAnimator = base.GetComponent<tk2dSpriteAnimator>();
        this.partSprite = base.GetComponent<tk2dSprite>();
    }

    /// <summary>
    /// Returns true when a library was assigned at once. False means neither the pool nor
    /// AniResManager had it yet, and OnResLoadComp, which was handed to the manager, is what
    /// assigns it later.
    /// </summary>
    public bool UpdatePartView(string assetName, string path, AnimationResData.AniType aniType, string animationName = "")
    {
        // Resetting first removes the callback registered under the previous id before the id is
        // overwritten.
        if (!string.IsNullOrEmpty(this.AnimationResID))
        {
            this.Reset();
        }
        this.AnimationResID = assetName;
        this.AnimationType = aniType;
        this.playerVO = base.transform.parent.GetComponent<PlayerVO>();
        // An empty animationName falls back to assetName; for example, path "P/" and asset "s_1"
        // give the prefab path "P/s_1_animation".
        this.AnimationName = ((!(animationName == string.Empty)) ? animationName : assetName);
        string path2 = path + this.AnimationName + "_animation";
        // A pooled prefab wins: AniResManager is not asked and no load callback is registered.
        if (Pool.GetPrefab(path2) != null)
        {
            if (this.partAnimator == null)
            {
                this.partAnimator = base.GetComponent<tk2dSpriteAnimator>();
            }
            this.partAnimator.Library = (Pool.GetPrefab(path2) as GameObject).GetComponent<tk2dSpriteAnimation>();
            return true;
        }
        tk2dSpriteAnimation assetAnimation = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(assetName, aniType, new Action(this.OnResLoadComp), string.Empty);
        if (this.partAnimator == null)
        {
            this.partAnimator = base.GetComponent<tk2dSpriteAnimator>();
        }
        if (assetAnimation != null)
        {
            this.partAnimator.Library = assetAnimation;
            return true;
        }
        return false;
    }

    private void OnResLoadComp()
    {
        // The lookup is repeated with the stored id, type and name. The library is assigned, and
        // the object reactivated, only when it differs, so repeated callbacks do not restart the
        // clip.
        tk2dSpriteAnimation assetAnimation = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(this.AnimationResID, this.AnimationType, null, this.AnimationName);
        if (assetAnimation == null)
        {
            return;
        }
        if (this.partAnimator.Library != assetAnimation)
        {
            this.partAnimator.Library = assetAnimation;
            base.gameObject.SetActive(true);
        }
    }

    public void Reset()
    {
        // The callback is removed under the previous id before it is cleared (an id never set
        // counts as empty).
        ManagerTemplate<AniResManager>.instance.RemoveLoadCompCallBack(this.AnimationResID ?? string.Empty, new Action(this.OnResLoadComp));
        this.AnimationResID = string.Empty;
        this.AnimationType = AnimationResData.AniType.none;
    }

    private void Update()
    {
        if (this.playerAniControl == null)
        {
            return;
        }
        if (this.partAnimator == null)
        {
            return;
        }
        // The library check runs first, so a newly loaded library shows the current pose in the
        // same frame.
        if (this.partAnimator.Library != this.lastAniLibrary)
        {
            this.lastAniLibrary = this.partAnimator.Library;
            this.MotionChange(this.playerAniControl.directionStatus, this.playerAniControl.actionStatus);
        }
        if (this.lastDirectionStatus != this.playerAniControl.directionStatus || this.lastActionStatus != this.playerAniControl.actionStatus)
        {
            this.lastDirectionStatus = this.playerAniControl.directionStatus;
            this.lastActionStatus = this.playerAniControl.actionStatus;
            this.MotionChange(this.playerAniControl.directionStatus, this.playerAniControl.actionStatus);
        }
        // Only Player-type owners react to the ride-show flag.
        if (this.playerVO.type == PlayerData.PlayerType.Player && this.LastPetStatus != this.playerView.IsRideShow)
        {
            this.LastPetStatus = this.playerView.IsRideShow;
            this.MotionChange(this.playerAniControl.directionStatus, this.playerAniControl.actionStatus);
        }
        if (this.lastActionStatus == PlayerAniConifg.actionStatus.ATTACK || this.lastActionStatus == PlayerAniConifg.actionStatus.HURT)
        {
            // Only BODY detects the end of the clip, so the controller returns to idle once per
            // character and not once per part.
            if (base.name == "BODY")
            {
                // The clip has ended when the frame reaches the last index; for an 8-frame clip
                // that is frame 7, which works because MotionChange sets these clips to play once.
                if (this.partAnimator.CurrentClip != null && this.partAnimator.CurrentFrame >= this.partAnimator.CurrentClip.frames.Length - 1)
                {
                    this.playerAniControl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                    // If the controller now reports IDEL, the nested call's direction/action check
                    // records it and plays the idle clip, so this branch does not run again.
                    this.Update();
                }
            }
        }
    }

    private void MotionChange(PlayerAniConifg.directionStatus direction, PlayerAniConifg.actionStatus action)
    {
        string actionName = action.ToString();
        string clipName = string.Empty;
        // The unmapped direction is kept so the flip decision below still knows the part faced
        // west.
        PlayerAniConifg.directionStatus directionStatus = direction;
        // West-facing directions reuse the east clips. For example, NORTHWEST with WALK plays
        // "NORTHEAST_WALK" and the part is turned 180 degrees on Y.
        if (direction.ToString() == "WEST")
        {
            direction = PlayerAniConifg.directionStatus.EAST;
        }
        if (direction.ToString() == "NORTHWEST")
        {
            direction = PlayerAniConifg.directionStatus.NORTHEAST;
        }
        if (direction.ToString() == "SOUTHWEST")
        {
            direction = PlayerAniConifg.directionStatus.SOUTHEAST;
        }
        if (this.playerVO.type == PlayerData.PlayerType.Player)
        {
            // While riding is shown, PET, WING and BODY map IDEL to RIDEIDEL and WALK to RIDEWALK,
            // and other parts keep the normal names. When it is not shown, any ride action maps
            // back to its plain form.
            if (this.playerView.IsRideShow)
            {
                if (base.name == "PET" || base.name == "WING" || base.name == "BODY")
                {
                    if (action == PlayerAniConifg.actionStatus.IDEL)
                    {
                        actionName = PlayerAniConifg.actionStatus.RIDEIDEL.ToString();
                    }
                    else
                    {
                        if (action == PlayerAniConifg.actionStatus.WALK)
                        {
                            actionName = PlayerAniConifg.actionStatus.RIDEWALK.ToString();
                        }
                    }
                }
            }
            else
            {
                if (action == PlayerAniConifg.actionStatus.RIDEIDEL)
                {
                    actionName = PlayerAniConifg.actionStatus.IDEL.ToString();
                }
                else
                {
                    if (action == PlayerAniConifg.actionStatus.RIDEWALK)
                    {
                        actionName = PlayerAniConifg.actionStatus.WALK.ToString();
                    }
                }
            }
        }
        clipName = direction.ToString() + "_" + actionName;
        // Only the base name is checked for existence. If it is missing, nothing changes,
        // including the rotation.
        tk2dSpriteAnimationClip clipByName = this.partAnimator.GetClipByName(clipName);
        if (clipByName != null)
        {
            // The "_RES" suffix is added after the existence check, so only the base clip's
            // presence has been verified.
            if (this.AnimationResID == "s_9999991" || base.name == "WING")
            {
                if (action == PlayerAniConifg.actionStatus.ATTACK)
                {
                    if (!this.bPlayerIsWarrior)
                    {
                        clipName += "_RES";
                    }
                }
            }
            this.partAnimator.Play(clipName);
            // Playing from frame 0 restarts the clip even when the same name is already playing.
            this.partAnimator.PlayFromFrame(0);
            // DIE, ATTACK and HURT play once and every other action loops; playing once is what
            // lets Update detect the end of an attack or hurt clip.
            this.partAnimator.CurrentClip.wrapMode = ((action != PlayerAniConifg.actionStatus.DIE && action != PlayerAniConifg.actionStatus.ATTACK && action != PlayerAniConifg.actionStatus.HURT) ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once);
            // A library named s_30002_animation is never rotated.
            if ("s_30002_animation" != this.partAnimator.Library.name)
            {
                if (directionStatus.ToString() == "WEST" || directionStatus.ToString() == "NORTHWEST" || directionStatus.ToString() == "SOUTHWEST")
                {
                    base.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                }
                else
                {
                    base.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                }
            }
        }
    }

    public void clean()
    {
        this.Reset();
    }
}
