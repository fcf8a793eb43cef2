/*
 * Loads an NPC's body animation by putting "s_" in front of the npcRes from its NPC config, then
 * gives it a fixed scale of 75.
 */
using UnityEngine;
using NetProtocol;
using static AnimationResData;


public class NPCBodyPart : BasePart
{
    public override void InitPart(PlayerVO data)
    {
        vo = data;

        // ResConfigID selects the NPC config row; the returned npcRes is used without a null
        // check.
        string aniResID = NpcManager.instance.getNpcData(vo.ResConfigID).npcRes;

        partAniFollow.UpdatePartView("s_"+aniResID,
                                     ResConfig.NPC_ANI_PATH, // head.atlas head.json
                                     AnimationResData.AniType.npc);


        gameObject.transform.localScale = new Vector3(75, 75, 1);
    }
}
