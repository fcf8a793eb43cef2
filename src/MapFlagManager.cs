/*
 * Keeps map flags for the current scene as pooled StoneNpc views built from server sync messages.
 * Data for each new flag goes into flagData, and its view is built at once only if the scene is
 * loaded; OnSceneEntered builds views for stored flags still lacking one. Update messages refresh
 * stored data and existing views, delete lists drop both, and UpdateFlagSight hides views outside
 * the hero's sight area. reset recycles the views and clears both tables.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin;
using NetProtocol;
using PrireLin.GameResource;
using PrireLin.Managers;
using PrireLin.Utils;

public class MapFlagManager : ManagerTemplate<MapFlagManager>
{
    /// <summary>
    /// Views keyed by flag id; every id here also has an entry in flagData, since views are built
    /// only from stored data and both tables drop an id together.
    /// </summary>
    private Dictionary<long, StoneNpc> flagViewDict = new Dictionary<long, StoneNpc>();
    /// <summary>
    /// Server data for every known flag, kept even when no view exists yet so OnSceneEntered can
    /// build the view later.
    /// </summary>
    private Dictionary<long, FlagInfo> flagData = new Dictionary<long, FlagInfo>();

    public MapFlagManager()
    {
    }

    /// <summary>
    /// A new array copied from the current views on each read.
    /// </summary>
    public IMapDepth[] VisibleFlagData
    {
        get
        {
            return flagViewDict.Values.ToArray();
        }
    }

    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener(12503, _OnFlagSyn);
        ProtocolManager.instance.AddProtocolListener(12504, _OnFlagUpdate);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
    }

    protected override void OnDispose()
    {
        reset();
        ProtocolManager.instance.RemoveProtocolListener(12503, _OnFlagSyn);
        ProtocolManager.instance.RemoveProtocolListener(12504, _OnFlagUpdate);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
    }

    private void OnSceneEntered(params object[] args)
    {
        // Only flags without a view get one, so flags already built during sync are not
        // duplicated.
        foreach (var item in flagData.Values)
        {
            var stone = GetFlag(item.flag_id);
            if (stone == null)
            {
                createItem(item);
            }
        }
        // New views start active, so this pass hides those the hero cannot see.
        UpdateFlagSight();
    }

    /// <summary>
    /// A view is shown when the grid node under it is in the hero's sight area and hidden
    /// otherwise; SetActive runs only when the state changes, and null entries are skipped.
    /// </summary>
    public void UpdateFlagSight()
    {
        foreach (var item in flagViewDict.Values)
        {
            if (item != null)
            {
                Vector2 nodepos = MapSceneManager.PathGrid.GetNode(item.transform.position);
                if (ManagerTemplate<PlayerManager>.instance.IsInHeroSightArea(nodepos))
                {
                    if (!item.gameObject.activeInHierarchy)
                    {
                        item.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (item.gameObject.activeInHierarchy)
                    {
                        item.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    private void _OnFlagUpdate(params object[] args)
    {
        // Non-zero result codes are ignored without logging.
        if ((int)args[0] == 0)
        {
            MapFlagUpdateResp res = args[1] as MapFlagUpdateResp;

            // Updates stored data for known flags, and the view for flags that already have one.
            foreach (var info in res.falg_update_infos)
            {
                // An update for an unknown id is not added, so an update alone never creates a
                // flag.
                if (flagData.ContainsKey(info.flag_id))
                {
                    flagData[info.flag_id] = info;
                }
                if (flagViewDict.ContainsKey(info.flag_id))
                {
                    flagViewDict[info.flag_id].UpdateInfo(info);
                }
            }
        }
    }

    private void _OnFlagSyn(params object[] args)
    {
        // Only result 0 processes the payload; any other code is logged.
        if ((int)args[0] == 0)
        {
            MapFlagSynResp res = args[1] as MapFlagSynResp;

            foreach (var info in res.flag_enter_infos)
            {
                var item = GetFlag(info.flag_id);
                // Duplicate check covers the data table too, since a flag seen before the scene
                // loaded has data but no view.
                if (item == null && !flagData.ContainsKey(info.flag_id))
                {
                    flagData.Add(info.flag_id, info);
                    // Views are built only once the scene is loaded; otherwise OnSceneEntered
                    // builds them from flagData.
                    if (MapSceneManager.IsSceneLoaded)
                        createItem(info);
                }
            }

            foreach (var id in res.del_flag_ids)
            {
                // The data is removed whether or not a view exists.
                var item = GetFlag(id);
                // A flag with data but no view yet is removed from flagData as well.
                flagData.Remove(id);
                if (item != null)
                {
                    // The view leaves the dictionary before it goes back to the pool.
                    flagViewDict.Remove(id);
                    Pool.Recycle(item.gameObject);
                }
            }

        }
        else
        {
            DaltaVo.Log("------ _OnMapResSyn Error ------", string.Empty);
        }
    }

    private StoneNpc GetFlag(long ID)
    {
        if (flagViewDict.ContainsKey(ID))
        {
            return flagViewDict[ID];
        }
        return null;
    }

    /// <summary>
    /// Flag positions are grid coordinates, converted to the cell's center; the view is parented
    /// under GroundItemLayer, so a loaded scene is required.
    /// </summary>
    private void createItem(FlagInfo mapitem)
    {   
        Vector2 pos = new Vector2(mapitem.pos_x, mapitem.pos_y);
        int gridIndex = MapSceneManager.PathGrid.GetIndex((int)pos.x, (int)pos.y);
        UnityEngine.Vector3 mapPos = MapSceneManager.PathGrid.GetCellCenter(gridIndex);
        GameObject mapRoot = GameObject.Find("GroundItemLayer");
        GameObject obj = Pool.Get("UI/Prefab/Map/StoneNpc", mapRoot.transform);
        // The name carries the position and ids so each flag can be told apart in the scene
        // hierarchy.
        obj.name = mapitem.pos_x + " + " + mapitem.pos_y + " id = " + mapitem.flag_id + "   cfg_id: " + mapitem.flag_cfg_id;
        // Scale is set on every build, so each object taken from the pool here is 60 by 60.
        obj.transform.localScale = new Vector3(60, 60, 1);
        obj.transform.position = mapPos;
        // The component is looked up on the object or its children.
        StoneNpc view = obj.GetComponentInChildren<StoneNpc>();
        view.UpdateInfo(mapitem);
        flagViewDict.Add(mapitem.flag_id, view);
        obj.SetActive(true);
    }

    /// <summary>
    /// Null views are skipped when recycling, and both tables are cleared so a later sync starts
    /// from an empty state.
    /// </summary>
    public void reset()
    {
        foreach (var item in flagViewDict.Values)
        {
            if (item != null)
            {
                Pool.Recycle(item.gameObject);
            }
        }
        flagData.Clear();
        flagViewDict.Clear();
    }
}
