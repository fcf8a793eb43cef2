/*
 * Wires the goto button so that a click asks the NPC manager to guide the player to a fixed NPC,
 * using the two ids passed below.
 */
using UnityEngine;

public class GuildMedalBox : MonoBehaviour
{
    public UIButton BtnGoto;
    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.BtnGoto).onClick = new UIEventListener.VoidDelegate(this.OnClickGotoNpc);
    }

    private void OnClickGotoNpc(GameObject go)
    {
        ManagerTemplate<NpcManager>.instance.GuideToNPC(10010, 1010002);
    }
}
