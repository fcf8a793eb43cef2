/*
 * A teleport button. On click it builds a transfer request from its event and NPC IDs, sends it
 * through NPCCommand to the server, then closes the transmit panel.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;

public class TransmitBT : MonoBehaviour
{
    public int eventId;
    public int NpcId;
    public UILabel text;

    void OnClick()
    {
        MapNpcTransferReq reg = new MapNpcTransferReq();
        reg.transfer_id = (short)eventId;
        reg.transfer_type = 1;
		reg.param = NpcId;
		Facade.Instance.SendNotification(NPCCommand.NAME, reg, NPCNotes.NPC_TRANSMIT_BT);
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/TransmitPanel");
    }
}
