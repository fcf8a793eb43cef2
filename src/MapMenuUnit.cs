/*
 * Menu entry that, when clicked, sends the player walking to a stored grid node or guides them to
 * an NPC by id, then dispatches the minimap path guide event on the PathGuideManager instance.
 */
using UnityEngine;
using PrireLin.Managers;


public class MapMenuUnit : MenuUnit {
    public enum UnitType
    {
        None,
        Monster,
        NPC,
        Transport,
        LastNotUse,
    }

    public UnitType unitType;
    public int NPCID;
    public Vector2 targetNode= new Vector2();

    /// <summary>
    /// Monster and Transport entries walk to targetNode and NPC entries go through NpcManager; None
    /// and LastNotUse do nothing.
    /// </summary>
    protected override void _OnClickMenu()
    {
        switch (unitType)
        {
            case UnitType.Monster:
            case UnitType.Transport:
                MoveToPosition();
                break;
            case UnitType.NPC:
                MoveToNpc();
                break;
        }
    }
    void MoveToPosition()
    {
        ManagerTemplate<PlayerManager>.instance.playerView.GetComponent<NavigationAgentComponent>().MoveToNode(targetNode, float.MaxValue);
        EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE");
    }
    void MoveToNpc()
    {
        // The NPC is looked up in the scene that is loaded at click time.
        ManagerTemplate<NpcManager>.instance.GuideToNPC(NPCID, ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId);
        EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE");
    }

}
