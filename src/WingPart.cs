/*
 * Shows wings for a wing config id. The animation id comes from the config's panelResourceId and
 * the folder from its sceneResourceId. The position depends on sex, and the part is hidden for ids
 * of 0 or less, for a missing config or when the load fails. ResetPart cleans the animation and
 * returns the GameObject to the pool.
 */
using UnityEngine;
using static AnimationResData;


public class WingPart : BasePart
{
    public override void UpdatePart(long configID)
    {
        bool hasAni = false;
        if (configID > 0)
        {
            Config.Wingcfgnew wing_config = WingManager.instance.GetWingcfgnew(configID);
            string aniResID = string.Empty;

            if (wing_config != null)
            {
                // Takes the text after the first underscore, e.g. "x_205" gives "205" and loads
                // "s_205". A value without an underscore has no element at index 1 and throws.
                aniResID = wing_config.panelResourceId.Split('_')[1];

                hasAni = partAniFollow.UpdatePartView("s_" + aniResID,
                                                            ResConfig.WING_ANI_PATH
                                                          + wing_config.sceneResourceId + "/", // head.atlas head.json
                                           AnimationResData.AniType.wing);
                // Sex 1 uses no offset; any other value moves the wings 4 units down. The position
                // is set even if the load failed.
                if (vo.sex == 1)
                {
                    //男
                    gameObject.transform.localPosition = Vector3.zero;
                }
                else
                {
                    //女
                    gameObject.transform.localPosition = Vector3.zero + (Vector3.down*4);
                }

            }
        }
        else
        {
            hasAni = false;
        }

        // The wings are shown only when a config was found and UpdatePartView reported success.
        gameObject.SetActive(hasAni);
    }

    public override void ResetPart()
    {
        base.ResetPart();
        Pool.Recycle(gameObject, false);
    }
}
