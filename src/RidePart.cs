/*
 * Shows a mount under the player. InitPart only stores the VO and sets a scale of 75. UpdatePart
 * loads the mount's animation from its config, hides the part when the id is 0 or less, the config
 * is missing or the load fails, and moves an idle player into the ride-idle action.
 */
using UnityEngine;
using static AnimationResData;

public class RidePart : BasePart
{
    public override void InitPart(PlayerVO data)
    {
        vo = data;

        transform.localScale = new Vector3(75,75,1);
    }

    public override void UpdatePart(long configID)
    {
        bool hasAni = false;

        if (configID > 0)
        {
            Config.Mountcfg mountCfg = MountManager.instance.GetMountCfg(configID);
            string aniResID = string.Empty;
            if (mountCfg != null)
            {
                aniResID = mountCfg.sceneResourceId;
                // The mount's sceneResourceId is loaded from the pet animation path with the ride
                // type.
                hasAni = partAniFollow.UpdatePartView(aniResID,
                    ResConfig.PET_ANI_PATH,
                    AnimationResData.AniType.ride);
            }
        }
        if (hasAni)
        {
            // Only an idle player is switched to ride-idle, so an action already running is not
            // interrupted.
            if (vo.playerView.IsIdle(false))
            {
                vo.playerView.ChangeAction(PlayerAniConifg.actionStatus.RIDEIDEL);
            }
        }
        gameObject.SetActive(hasAni);
    }

    public override void ResetPart()
    {
        base.ResetPart();
        // The whole mount GameObject goes back to the pool after its animation is cleaned.
        Pool.Recycle(gameObject, false);
    }
}
