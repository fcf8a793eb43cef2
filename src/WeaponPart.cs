/*
 * Shows a weapon animation for a goods config id. The weapon is hidden while the player rides,
 * when the id is 0 or less, when the goods config is missing (which is logged) and when the load
 * fails. ResetPart cleans the animation and returns the GameObject to the pool.
 */
using UnityEngine;
using static AnimationResData;


public class WeaponPart : BasePart
{
    public override void UpdatePart(long configID)
    {
        bool hasAni = false;

        // Riding always hides the weapon, whatever its id.
        if (configID > 0 && !vo.isRide)
        {
            #region  高段位(星级)  武器
            
            Config.Goodscfg data = ItemManager.instance.GetGoodsCfg(configID);   //代表具体的武器

            string aniResID = string.Empty;

            if (data != null)
            {
                // The goods sceneResId is the animation id and also the folder name under the
                // weapon path.
                aniResID = data.sceneResId;

                //这块表里面需要显示的动画
                hasAni = gameObject.GetComponent<AnimationFollow>().UpdatePartView(aniResID,
                                                          ResConfig.WEAPON_ANI_PATH + aniResID + "/", // head.atlas head.json
                                                          AnimationResData.AniType.weapon);
            }
            else
            {
                // A missing config leaves hasAni false, so the weapon is hidden after logging.
                DaltaVo.LogError("High Level  Log Error:  not exist Item Config!!!!!!!!!!!", string.Empty);
            }

            #endregion
        }
        else
        {
            hasAni = false;
        }

        // Visibility follows the result of every branch above.
        gameObject.SetActive(hasAni);
    }

    public override void ResetPart()
    {
        base.ResetPart();
        Pool.Recycle(gameObject, false);
    }
}
