/*
 * Listens only for NPC_PUSH_BT, which ProtalBT sends with its event ID, and forwards that ID to
 * NpcPanel.PushBT.
 */
using System.Collections.Generic;
using HighlightingSystem;
using PrireLin.Utils;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class NPCMediator : Mediator
{
    public new static string NAME = "NPCMediator";

    private NPCScene _scene;

    public NPCMediator(object data)
        : base(NAME)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
           
            NPCNotes.NPC_PUSH_BT
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NPCNotes.NPC_PUSH_BT:
                // The body is cast to int, so a sender must pass a boxed int or the cast throws
                // InvalidCastException.
                OnPushBT((int)notification.Body);
                break;
        }
    }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
    /// <summary>
    /// 按下EVENT
    /// </summary>
    private void OnPushBT(int eventID)
    {

        // The panel is looked up by its prefab path and is null when NpcPanel is not open, in
        // which case the event is dropped.
        NpcPanel npc = (NpcPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Npc/NpcPanel");
        if (npc != null)
        {
        
                npc.PushBT(eventID);
        }
    }
}
