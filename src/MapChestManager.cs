/*
 * Tracks contested map chests for the current scene. Protocol handlers receive activity state,
 * chest spawns and removals, open results and rewards, and turn them into pooled MapChestItem
 * views under GroundItemLayer, keyed by chest id in itemDict. Chests announced before SCENE_INITED
 * are queued in itemData and built in OnSceneEntered; chests announced later are built at once.
 * OpenChest sends the open request when the hero is close, and otherwise walks the hero there and
 * waits for OnArrivedPosition to call it again. reset clears all of this state and runs on
 * dispose.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin;
using NetProtocol;
using PrireLin.GameResource;
using PrireLin.Managers;
using PrireLin.Utils;
using Config;

public class MapChestManager : ManagerTemplate<MapChestManager>
{
    /// <summary>
    /// Set by OnSceneEntered and cleared by reset; while it is false, new chests from _OnMapResSyn
    /// are only queued, because no parent layer exists yet.
    /// </summary>
    private bool IsSceneEntered;
    /// <summary>
    /// Chest data queued before the scene was entered; entries stay after their views are built and
    /// leave only when the server deletes the chest or reset runs.
    /// </summary>
    public List<ChestInfo> itemData = new List<ChestInfo>();
    /// <summary>
    /// createItem uses Dictionary.Add, which throws on a duplicate key, so every caller checks
    /// getItem first.
    /// </summary>
    private Dictionary<long, MapChestItem> itemDict = new Dictionary<long, MapChestItem>();
    /// <summary>
    /// The chest being walked to or opened; it is cleared by the open response, by the chest's
    /// state change or removal, and by reset.
    /// </summary>
    private ChestInfo CurOpenChestData;
    public long CurFinishTime;
    private SceneChestInfoTbl _chestTpl;
    private MapContendChestInfoResp mapChestActInfo;

    public MapChestManager()
    {
    }

    public IMapDepth[] VisibleItemList
    {
        get
        {
            return itemDict.Values.ToArray();
        }
    }

    protected override void OnInit()
    {
        // A missing table only logs an error here, and GetChestCfgInfo reads this table later.
        _chestTpl = ManagerTemplate<DataManager>.instance.GetData<SceneChestInfoTbl>(ResConfig.TPL_MAP_CHEST_INFO);
        if (_chestTpl == null)
        {
            DaltaVo.LogError("Error: Lost SceneChestInfoTbl Config File.", string.Empty);
        }

        ProtocolManager.instance.AddProtocolListener(12700, _OnUpdateMapChest);
        ProtocolManager.instance.AddProtocolListener(12704, _OnUpdateChestGoods);
        ProtocolManager.instance.AddProtocolListener(12703, OnChestStateChangeResp);
        ProtocolManager.instance.AddProtocolListener(12701, OnOpenChestResp);
        ProtocolManager.instance.AddProtocolListener(12505, _OnMapResSyn);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
    }

    protected override void OnDispose()
    {
        reset();
        ProtocolManager.instance.RemoveProtocolListener(12700, _OnUpdateMapChest);
        ProtocolManager.instance.RemoveProtocolListener(12704, _OnUpdateChestGoods);
        ProtocolManager.instance.RemoveProtocolListener(12703, OnChestStateChangeResp);
        ProtocolManager.instance.RemoveProtocolListener(12701, OnOpenChestResp);
        ProtocolManager.instance.RemoveProtocolListener(12505, _OnMapResSyn);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
    }

    private void _OnUpdateChestGoods(params object[] args)
    {
        MapContendChestGoodsResp resp = args[1] as MapContendChestGoodsResp;
        if (resp.gnb != null && resp.gnb.Length > 0)
        {
            MapChestItem view = getItem(resp.chest_id);
            // The first good starts after 0.1 seconds and each later one 0.1 seconds after the
            // previous, so three goods start at 0.1, 0.2 and 0.3 from the chest's position.
            int index = 1;
            if (view != null)
            {
                foreach (var gnbInfo in resp.gnb)
                {
                    ZALMERIOBaseEngine.AddTickObject(new PickFlyBagAction(gnbInfo.g, view.transform.position, 0.1f * index));
                    index++;
                }
            }
        }
        // The panel is shown even when there are no goods or no view for the chest.
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/ExcitingAct/OpenSkyBox", true, string.Empty, 0, null, 100);
    }

    /// <summary>
    /// Every set, including the null assigned in reset, sends UPDATE_MAP_CHEST_VIEW so listeners
    /// redraw from the new value.
    /// </summary>
    public MapContendChestInfoResp mapChestActivity
    {
        get
        {
            return mapChestActInfo;
        }
        set
        {
            mapChestActInfo = value;
            PureMVC.Patterns.Facade.Instance.SendNotification("UPDATE_MAP_CHEST_VIEW");
        }
    }

    private void _OnUpdateMapChest(params object[] args)
    {
        // Assigns through the property so the notification fires; a message of another type
        // becomes null through the as cast.
        mapChestActivity = args[1] as MapContendChestInfoResp;
    }
    public bool IsInChestActivity()
    {
        return mapChestActivity != null && mapChestActivity.status == 1;
    }

    private void OnChestStateChangeResp(params object[] args)
    {
        MapContendChestMissResp resp = args[1] as MapContendChestMissResp;
        MapChestItem view = getItem(resp.chest_id);
        if (view != null)
        {
            // Compared by reference against the pending target's data object.
            if (view.mapChestInfo == CurOpenChestData)
            {
                CurOpenChestData = null;
            }

            // With reason 2 the view plays its open effect and leaves itemDict; any other reason
            // only clears the pending target above.
            if (resp.reason == 2)
            {
                view.OpenChest();
                itemDict.Remove(resp.chest_id);
            }
        }
    }

    public void CancelOpenChest()
    {
        // Local state is not changed here.
        MapContendChestCancelReq req = new MapContendChestCancelReq();
        ProtocolManager.instance.SendMessage(12702, req);
    }

    public void OnArrivedPosition()
    {
        if (CurOpenChestData != null)
        {
            OpenChest(CurOpenChestData);
        }
    }

    public void OpenChest(ChestInfo chestData)
    {
        // For null data or while the hero has buff type 70002, nothing happens and any earlier
        // target is kept.
        if (chestData == null)
            return;

        if (PlayerManager.PlayerVO.buffVO.hasBuffByType(70002))
            return;

        if (FightManager.ENABLE_AUTO_ATK)
        {
            FightManager.CleanAutoATKState();
        }

        // Stored before the branch because both SendOpenChestReq and OnArrivedPosition read it.
        CurOpenChestData = chestData;
        // Within 4 of the chest's cell the request goes out at once; otherwise the hero moves to
        // the position GetRectNearestPos gives with 3, and OnArrivedPosition repeats this check
        // from there.
        if (ManagerTemplate<PlayerManager>.instance.IsInHeroRound(new Vector2(chestData.x, chestData.y), 4))
        {
            SendOpenChestReq();
        }
        else
        {
            Vector2 dstPoint = MapSceneManager.PathGrid.GetRectNearestPos(PlayerManager.heroVO.curGridPos, new Vector2(CurOpenChestData.x, CurOpenChestData.y), 3);
            ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)dstPoint.x, (int)dstPoint.y);
        }
    }

    /// <summary>
    /// Reads CurOpenChestData, which OpenChest assigns just before calling.
    /// </summary>
    private void SendOpenChestReq()
    {
        MapContendChestReq req = new MapContendChestReq();
        req.chest_id = CurOpenChestData.id;
        ProtocolManager.instance.SendMessage(12701, req);
    }

    private void OnOpenChestResp(params object[] args)
    {
        // Every response clears the target, so another attempt needs a new OpenChest call.
        CurOpenChestData = null;
        MapContendChestResp resp = args[1] as MapContendChestResp;
        CurFinishTime = resp.cd;
    }

    public void FinishOpenChest(long curOpenChestId)
    {
    }


    public bool IsFindChest()
    {
        return CurOpenChestData != null;
    }

    private void OnSceneEntered(params object[] args)
    {
        IsSceneEntered = true;

        // Chests that already have a view are skipped, so entering the scene again builds no
        // duplicates.
        foreach (var chest in itemData)
        {
            Vector2 pos = new Vector2(chest.x, chest.y);
            var item = getItem(chest.id);
            if (item == null)
            {
                createItem(pos, chest);
            }
        }
        // New views start active, so this pass hides those outside the hero's sight.
        UpdateChestSight();
    }

    /// <summary>
    /// A view is shown when the grid node under it is in the hero's sight area and hidden
    /// otherwise; SetActive runs only when the state changes, and null entries are skipped.
    /// </summary>
    public void UpdateChestSight()
    {
        foreach (var item in itemDict.Values)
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

    private void _OnMapResSyn(params object[] args)
    {
        // args[0] is the result code; only 0 processes the payload.
        if ((int)args[0] == 0)
        {
            MapChestBoxSynResp res = args[1] as MapChestBoxSynResp;

            // 创建地上宝箱
            foreach (var chest in res.chest_box_enter_infos)
            {
                Vector2 pos = new Vector2(chest.x, chest.y);
                // A chest that already has a view is neither rebuilt nor updated.
                var item = getItem(chest.id);
                if (item == null)
                {
                    // Before the scene exists there is no GroundItemLayer to parent views to, so
                    // the data is queued for OnSceneEntered.
                    if (IsSceneEntered)
                        createItem(pos, chest);
                    else
                        itemData.Add(chest);
                }
            }

            //销毁地上宝箱
            foreach (var chestId in res.del_chest_box_ids)
            {
                // Dropping the queued data too keeps OnSceneEntered from rebuilding a deleted
                // chest.
                itemData.RemoveAll(c => c.id == chestId);
                RemoveItem(chestId);
            }
        }
        else
        {
            DaltaVo.Log("------ _OnMapResSyn Error ------", string.Empty);
        }
    
    }

    private void RemoveItem(long chestId)
    {
        // Ids without a view have no effect.
        if (itemDict.ContainsKey(chestId))
        {
            //处理当前正在去开启范围的宝箱消失
            if (CurOpenChestData != null && chestId == CurOpenChestData.id)
            {
                CurOpenChestData = null;
            }
            // The object goes back to the pool, and the entry is removed so getItem no longer
            // finds it.
            Pool.Recycle(itemDict[chestId].gameObject);
            itemDict.Remove(chestId);
        }
    }

    private MapChestItem getItem(long chestId)
    {
        if (itemDict.ContainsKey(chestId))
        {
            return itemDict[chestId];
        }
        return null;
    }

    private void createItem(Vector2 pos, ChestInfo mapitem)
    {
        // Chest x and y are grid coordinates, turned into a cell index and then that cell's center
        // position.
        int gridIndex = MapSceneManager.PathGrid.GetIndex((int)pos.x, (int)pos.y);
        UnityEngine.Vector3 mapPos = MapSceneManager.PathGrid.GetCellCenter(gridIndex);

        // Looked up by name on every call; the layer exists only after the scene is built, which
        // is why chests are queued before that.
        GameObject mapRoot = GameObject.Find("GroundItemLayer");
        GameObject obj = Pool.Get("UI/Prefab/Map/MapChestItem", mapRoot.transform);
        obj.transform.position = mapPos;
        MapChestItem chestItem = obj.GetComponent<MapChestItem>();
        chestItem.UpdateChestInfo(mapitem);
        itemDict.Add(mapitem.id, chestItem);
        obj.SetActive(true);
    }

    /// <summary>
    /// Chests that are queued but have no view yet count as absent.
    /// </summary>
    public bool getChestItem(long chestItemID)
    {
        return getItem(chestItemID) == null ? false : true;
    }

    public void reset()
    {
        IsSceneEntered = false;
        CurOpenChestData = null;
        mapChestActivity = null;
        foreach (var item in itemDict.Values)
        {
            Pool.Recycle(item.gameObject);
        }
        itemData.Clear();
        itemDict.Clear();
    }

    public SceneChestInfo GetChestCfgInfo(int cid)
    {
        // Returns null when no entry has this id.
        return _chestTpl.data.Find(e => e.id == cid);
    }
}
