/*
 * Chooses and loads the clothing animation for a player body. InitPart shows a default starter
 * outfit only when the player has no clothes. UpdatePart resolves a config id first as a goods
 * item, then as fashion data, then falls back to the same starter outfit. The resource path
 * depends on sex (1 uses the man path, any other value the woman path) or on whether fashion was
 * matched. The part is hidden when the animation view cannot be loaded.
 */
using UnityEngine;
using static AnimationResData;

public class PlayerBodyPart : BasePart
{
    public override void InitPart(PlayerVO data)
    {
        vo = data;
        // With clothes present nothing is loaded here, and UpdatePart is expected to supply the
        // outfit.
        if (!vo.HasClothes())
        {
            //新手衣服读表
            string modelID = "s_" + ItemManager.instance.getNewerClothesID(vo.career, vo.sex);

            // The model id is both the animation id and the folder name, e.g. a starter id 101
            // gives "s_101" under the sex-specific path with "s_101/" added.
            partAniFollow.UpdatePartView(modelID,
                                    vo.sex != 1 ? ResConfig.HERO_WOMEN_ANI_PATH + modelID + "/" : ResConfig.HERO_MAN_ANI_PATH + modelID + "/", // head.atlas head.json
                                    AnimationResData.AniType.clothes);
        }
    }

    public override void UpdatePart(long configID)
    {
        // A goods config wins over fashion data, and the sceneResId is used as-is, without a
        // prefix.
        Config.Goodscfg data = ItemManager.instance.GetGoodsCfg(configID);
        string aniResID = string.Empty;
        bool isFashion = false;
        if (data != null)
        {
            aniResID = data.sceneResId;
        }
        else
        {
            Config.FashionData fashionData = CrossServiceBattleManager.instance.GetFashionDataById((int)configID);
            if (fashionData != null)
            {
                isFashion = true;
                // Fashion data keeps separate resource ids per sex; sex 1 takes the man id, every
                // other value the woman id.
                aniResID = vo.sex != 1 ? fashionData.womanSceneResId : fashionData.manSceneResId;
            }
            else
            {
                // An id that is neither goods nor fashion falls back to the starter outfit for the
                // player's career and sex.
                aniResID = "s_" + ItemManager.instance.getNewerClothesID(vo.career, vo.sex);
            }
        }
        string aniResPath = string.Empty;
        // Only fashion resources come from the fashion path; goods and fallback resources use the
        // sex-specific hero paths.
        if (isFashion)
        {
            aniResPath = ResConfig.FASHION_ANI_PATH + aniResID + "/";
        }
        else
        {
            aniResPath = vo.sex != 1 ? ResConfig.HERO_WOMEN_ANI_PATH + aniResID + "/" : ResConfig.HERO_MAN_ANI_PATH + aniResID + "/";
        }
        
        bool isNotNull = partAniFollow.UpdatePartView(aniResID,
                                                        aniResPath, // head.atlas head.json
                                                     AnimationResData.AniType.clothes);

        // The body is shown only when UpdatePartView reports a loaded view.
        gameObject.SetActive(isNotNull);
    }
}
