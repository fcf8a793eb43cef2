/*
 * List entry filled by MapInfoContainer. On click, it starts player navigation to the stored grid
 * node or to the stored NPC, then dispatches the minimap path guide event.
 */
using UnityEngine;
using PrireLin.Managers;


public class NaviUnit : MonoBehaviour {
    public GameObject Unit;
    public UILabel UnitInfo;
    public enum UnitType
    {
        None,
        Monster,
        NPC,
        Transport,
        LastNotUse,
    }

    public UnitType unitType;

    private MyPlaceMap navimap;
    
    public int NPCID;
    public Vector2 targetNode = new Vector2();
    /// <summary>
    /// Read from MapSceneManager on every access, so it follows scene changes without being stored.
    /// </summary>
    private int curSceneID
    {
        get
        {
            return ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId;
        }
    }
    public UIButton btnUnit;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnUnit).onClick = OnClickbtnUnit;
    }

    /// <summary>
    /// Monster and Transport entries walk to targetNode and NPC entries use NPCID. None, which
    /// MapInfoContainer sets on hidden entries, and LastNotUse do nothing.
    /// </summary>
    void OnClickbtnUnit(GameObject go)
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
        GameObject mymapgo = GameObject.FindGameObjectWithTag("MyPlaceMap");
        navimap = mymapgo.GetComponent<MyPlaceMap>();
        ManagerTemplate<PlayerManager>.instance.playerView.GetComponent<NavigationAgentComponent>().MoveToNode(targetNode, float.MaxValue);
        EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE");
    }
    void MoveToNpc()
    {
        GameObject mymapgo = GameObject.FindGameObjectWithTag("MyPlaceMap");
        navimap = mymapgo.GetComponent<MyPlaceMap>();
        // Guides to NPCID in the current scene; among the callers in this document, only
        // MapInfoContainer.ShowNPCUnit sets NPCID.
        ManagerTemplate<NpcManager>.instance.GuideToNPC(NPCID, this.curSceneID);
        EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE");
    }
}
