/*
 * Handles notifications sent under NAME by their type. For NPC_TRANSMIT_BT it casts the body to a
 * MapNpcTransferReq and passes it to NPCProxy.PushPortal, which sends it to the server; any other
 * type is ignored.
 */
using HighlightingSystem;
using PrireLin.Managers.Helper;
using PrireLin.Utils;
using Config;
using static MapInfo;
using NetProtocol;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NPCCommand : SimpleCommand
{
    public static string NAME = "NPCCommand";
    public override void Execute(INotification notification)
    {
        NPCProxy proxy = Facade.RetrieveProxy(NPCProxy.NAME) as NPCProxy;
        switch (notification.Type)
        {
  
            case NPCNotes.NPC_TRANSMIT_BT:
                proxy.PushPortal((MapNpcTransferReq)notification.Body);
                break;
        }
    }
}
