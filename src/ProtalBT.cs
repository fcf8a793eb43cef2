/*
 * An NPC dialog button; clicking it sends NPC_PUSH_BT with eventID for NPCMediator to forward.
 */
using UnityEngine;
using PureMVC.Patterns;

public class ProtalBT : MonoBehaviour
{
    public int eventID; //事件ID
    public UILabel text;
    void Start()
    {
    }
    void Update()
    {
    }

    void OnClick()
    {
        Facade.Instance.SendNotification(NPCNotes.NPC_PUSH_BT, eventID);
    }
}
