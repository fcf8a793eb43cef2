/*
 * Panel that acts once and then closes. It reads the current NPC function and branches on its
 * extra value: 9999 sends the camp war apply notification, 1111 and 2222 do nothing, and any other
 * value requests a transfer using extra as the transfer id and the current NPC id as param.
 */
using UnityEngine;


public class SpecialPanel : Panel
{

    protected override void _Init()
    {
        // A delay of 0 defers the work to Invoke instead of running it inside _Init.
        Invoke("_closePanel", 0);
    }

    private void _closePanel()
    {
        var tCurNpcFunction = ManagerTemplate<NpcManager>.instance.getCurNpcFun();
        if (tCurNpcFunction != null)
        {
            if (tCurNpcFunction.extra == 9999)
            {
                PureMVC.Patterns.Facade.Instance.SendNotification(CampWarCommand.NAME, null, "CAMPWAR_APPLY_REQ");
            }
            else if (tCurNpcFunction.extra == 1111)
            {
            }
            else if (tCurNpcFunction.extra == 2222)
            {
            }
            else
            {
                NetProtocol.MapNpcTransferReq req = new NetProtocol.MapNpcTransferReq();
                req.transfer_id = (short)tCurNpcFunction.extra;
                req.transfer_type = 1;
                req.param = (int)ManagerTemplate<NpcManager>.instance.NpcId;
                PureMVC.Patterns.Facade.Instance.SendNotification(NPCCommand.NAME, req, "NPC_TRANSMIT_BT");
            }
        }
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Specia/SpecialPanel");
    }
}
