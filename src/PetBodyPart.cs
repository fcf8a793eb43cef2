/*
 * Loads a pet's body animation from the petRes of its pet config, using the merce animation type
 * and path, then sets a fixed scale of 75.
 */
using UnityEngine;
using NetProtocol;
using static AnimationResData;

public class PetBodyPart : BasePart
{
    public override void InitPart(PlayerVO data)
    {
        vo = data;

        // ResConfigID is cast to int before the pet lookup.
        string aniResID = PetManager.instance.GetPetData((int)vo.ResConfigID).petRes;

        partAniFollow.UpdatePartView(aniResID,
                                     ResConfig.MERCE_ANI_PATH, 
                                     AnimationResData.AniType.merce);


        this.transform.localScale = new Vector3(75, 75, 1);
    }
}
