/*
 * Keeps one tk2d sprite part in step with a TurnBasedAniController. UpdatePartView installs an
 * animation library, first from the Pool prefab cache and otherwise from AniResManager.
 * OnResLoadComp is registered as the load callback, and Reset removes it. Each Update compares the
 * controller's direction and action, and the animator's library, with the last values seen. On any
 * change it calls MotionChange, which plays the clip named DIRECTION_ACTION. West-facing
 * directions reuse east clips with a mirrored transform. The part named "BODY" also returns the
 * controller to IDEL when an attack clip reaches its last frame.
 */
using UnityEngine;
using PrireLin.Managers;

public class TurnBasedAniFollow : MonoBehaviour
{
    public TurnBasedAniController playerAniControl; //玩家控制器

    PlayerAniConifg.actionStatus lastActionStatus;
    PlayerAniConifg.directionStatus lastDirectionStatus;
    bool lastRidingState;
    string lastNamePrefix;

    tk2dSpriteAnimator partAnimator;
    tk2dSprite partSprite;

    private string curResID = string.Empty;

    public bool bPlayerIsWarrior;

    string AnimationResID;
    string AnimationName;
    AnimationResData.AniType AnimationType;
    int index;

    tk2dSpriteAnimation lastAniLibrary;

    private bool IsLibUpdate = false;

    private string curAssetName;
    private string curPath;
    void Start()
    {
        partAnimator = GetComponent<tk2dSpriteAnimator>();
        partSprite = GetComponent<tk2dSprite>();
    }


    public bool UpdatePartView(string assetName, string path, AnimationResData.AniType aniType, string animationName = "")
    {
        // Removes the load callback registered for the previous asset id before the fields are
        // overwritten.
        if (!string.IsNullOrEmpty(AnimationResID))
        {
            Reset();
        }

        AnimationResID = assetName;
        // An empty animationName defaults to the asset name.
        AnimationName = animationName == string.Empty ? assetName : animationName;
        AnimationType = aniType;

        // For example, path "Ani/" and animation "s_1" give the key "Ani/s_1_animation".
        string key = path + AnimationName + "_animation";
        UnityEngine.Object t = Pool.GetPrefab(key);
        if (t != null)
        {
            if (partAnimator == null)
                partAnimator = GetComponent<tk2dSpriteAnimator>();
            partAnimator.Library = (t as GameObject).GetComponent<tk2dSpriteAnimation>();
            return true;
        }

        // OnResLoadComp is passed as the callback. A null result returns false and leaves the
        // library unchanged until that callback installs it.
        tk2dSpriteAnimation asset = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(assetName, aniType, OnResLoadComp, AnimationName);
        if (partAnimator == null)
            partAnimator = GetComponent<tk2dSpriteAnimator>();
        if (asset != null)
        {
            partAnimator.Library = asset;
            return true;
        }

        return false;
    }


    private void OnResLoadComp()
    {
        // Re-queries with no callback, using the stored id, type and name. It therefore loads
        // whatever asset the latest UpdatePartView requested.
        tk2dSpriteAnimation asset = ManagerTemplate<AniResManager>.instance.GetAssetAnimation(AnimationResID, AnimationType, null, AnimationName);
        if (asset == null)
            return;

        // The library is replaced and the object reactivated only when the loaded asset differs
        // from the current one.
        if (partAnimator.Library != asset)
        {
            partAnimator.Library = asset;
            gameObject.SetActive(true);
        }

    }

    void OnDestroy()
    {
        Reset();
    }

    public void Reset()
    {
        ManagerTemplate<AniResManager>.instance.RemoveLoadCompCallBack(AnimationResID, OnResLoadComp);
        AnimationResID = string.Empty;
        AnimationType = AnimationResData.AniType.none;
    }
    // Update is called once per frame
    void Update()
    {
        if (playerAniControl == null)
        {
            return;
        }

        if (partAnimator == null)
        {
            return;
        }

        // Without a current clip there is nothing to measure, so no state sync or attack-end check
        // happens.
        if (partAnimator.CurrentClip == null)
        {
            return;
        }

        // MotionChange runs only on a transition, so a looping clip is not restarted every frame.
        if (lastDirectionStatus != playerAniControl.directionStatus || lastActionStatus != playerAniControl.actionStatus)
        {
            lastDirectionStatus = playerAniControl.directionStatus;
            lastActionStatus = playerAniControl.actionStatus;
            MotionChange(playerAniControl.directionStatus, playerAniControl.actionStatus);
        }

        // A library swapped in by UpdatePartView or OnResLoadComp replays the current state from
        // the new library.
        if (partAnimator.Library != lastAniLibrary)
        {
            lastAniLibrary = partAnimator.Library;
            MotionChange(playerAniControl.directionStatus, playerAniControl.actionStatus);
        }


        // Only the part named "BODY" ends the attack; other parts just follow the controller.
        if (lastActionStatus == PlayerAniConifg.actionStatus.ATTACK && name == "BODY")
        {
            //每次攻击完结束回复待机
            if (partAnimator.CurrentFrame >= partAnimator.CurrentClip.frames.Length - 1)
            {
                playerAniControl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                // The action now differs from lastActionStatus, so re-entering Update plays the
                // idle clip in this same frame. The inner call does not recurse again.
                Update();
            }

        }
    }


    #region 动作
    //动作状态改变
    void MotionChange(PlayerAniConifg.directionStatus direction, PlayerAniConifg.actionStatus action)
    {
        string ac = action.ToString();//读取动作状态
        string smac = string.Empty;
        PlayerAniConifg.directionStatus oldDirection = direction;

        // Only east-facing clips are looked up. For example, SOUTHWEST with WALK becomes
        // "SOUTHEAST_WALK", and oldDirection keeps the original facing for mirroring.
        if (direction.ToString() == PlayerAniConifg.directionStatus.WEST.ToString())
        {
            direction = PlayerAniConifg.directionStatus.EAST;
        }

        if (direction.ToString() == PlayerAniConifg.directionStatus.NORTHWEST.ToString())
        {
            direction = PlayerAniConifg.directionStatus.NORTHEAST;
        }

        if (direction.ToString() == PlayerAniConifg.directionStatus.SOUTHWEST.ToString())
        {
            direction = PlayerAniConifg.directionStatus.SOUTHEAST;
        }

        smac = direction.ToString() + "_" + ac;//读取方向状态
        tk2dSpriteAnimationClip c = partAnimator.GetClipByName(smac);
        // If no clip has this name, nothing is played and the transform is not mirrored.
        if (c != null)
        {
            // For asset "s_9999991", or the part named "WING", a non-warrior attack plays the name
            // with "_RES" appended. GetClipByName was checked only for the base name.
            if (AnimationResID == "s_9999991" || name == "WING")
            {
                if (action == PlayerAniConifg.actionStatus.ATTACK && !bPlayerIsWarrior)
                {
                    smac = smac + "_RES";
                }
            }
            partAnimator.Play(smac);
           	// Restarts from the first frame even when the same clip was already playing.
           	partAnimator.PlayFromFrame(0);
			// An attack plays once, so the last-frame check in Update can detect its end; every
			// other action loops.
			partAnimator.CurrentClip.wrapMode = action == PlayerAniConifg.actionStatus.ATTACK ?  tk2dSpriteAnimationClip.WrapMode.Once : tk2dSpriteAnimationClip.WrapMode.Loop;

            // A library named "s_30002_animation" skips the mirroring below.
            if ("s_30002_animation" == partAnimator.Library.name)
            {
                return;
            }

            switch (oldDirection)
            {
                case PlayerAniConifg.directionStatus.WEST:
                case PlayerAniConifg.directionStatus.NORTHWEST:
                case PlayerAniConifg.directionStatus.SOUTHWEST:
                    // A 180-degree turn about Y mirrors the sprite for west-facing directions.
                    transform.localEulerAngles = new Vector3(0, 180, 0);
                    break;
                default:
                    transform.localEulerAngles = new Vector3(0, 0, 0);
                    break;
            }
        }
    }
    #endregion


}
