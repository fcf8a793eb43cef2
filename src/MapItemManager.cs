/*
 * Tracks items lying on the map as the server reports them and drives picking them up. Sync
 * messages fill three maps kept in step: record by id, view by id, and record by an "x,y" cell
 * key. Views are pooled objects created right away when the scene is loaded, or later when the
 * scene-initialised event fires. Manual picking goes through the cell key, while auto-picking
 * scans the views by distance, ownership and the player's settings; both send the same pickup
 * request. Its reply plays fly effects, sounds and tips but removes nothing, since removal comes
 * from sync deletions or reset. The class also builds the icon sprite collection lazily and
 * animates honor rewards toward the honor button.
 */
using PrireLin.Managers;
using NetProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin;

public class MapItemManager : ManagerTemplate<MapItemManager>
{
    /// <summary>
    /// Views keyed by server item id; createItem adds with Add, so every caller checks getItem
    /// first to avoid a duplicate-key exception.
    /// </summary>
    private Dictionary<long, PickableItem> itemDict = new Dictionary<long, PickableItem>();
    /// <summary>
    /// Records keyed by the same id, kept even while no view exists so OnSceneEntered can build
    /// views later.
    /// </summary>
    private Dictionary<long, ResourceGood> itemData = new Dictionary<long, ResourceGood>();
    /// <summary>
    /// Records keyed by grid text, e.g. an item at (12,7) is stored under "12,7";
    /// GetPickableDrop(Vector2) reads it for manual picking.
    /// </summary>
    private Dictionary<string, ResourceGood> itemPosData = new Dictionary<string, ResourceGood>();
    
    /// <summary>
    /// Ids in here are skipped by auto-pick selection; nothing in this class adds to it, and
    /// ResetPickedDict and reset empty it.
    /// </summary>
    public Dictionary<long, ResourceGood> HasPickedDict = new Dictionary<long, ResourceGood>();
    /// <summary>
    /// Local-clock seconds of the last PickItems throttle mark; 0 means not yet armed.
    /// </summary>
    public long lastDungeonPickTime = 0;

    /// <summary>
    /// Static, so the sprite collection built by ItemCollectionData is shared and built once; reset
    /// does not clear it.
    /// </summary>
    private static tk2dSpriteCollectionData itemCollectionData = null;
    private String collectionData = null;
    private Texture collectionTex = null;

    /// <summary>
    /// Registers four server message handlers and two event handlers, which OnDispose removes by
    /// the same keys; the icon atlas is requested only when a version config exists, otherwise
    /// ItemCollectionData falls back to bundled resources.
    /// </summary>
    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener(12104, _OnMapResSyn);
        ProtocolManager.instance.AddProtocolListener(12105, _OnPickup);
        ProtocolManager.instance.AddProtocolListener(12603, _OnGetMapHonor);
        ProtocolManager.instance.AddProtocolListener(12505, _OnGetMapChest);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, "HERO_ACTION_CHANGE", OnHeroActionChange, false, false);

        if (VersionManager.instance.GetVersionConfig(ResConfig.ITEM_LOADER_NAME) != null)
        {
            // The callbacks re-request the same paths with no callback and keep what is returned
            // in the instance fields.
            ManagerTemplate<AniResManager>.instance.GetTextAsset(ResConfig.ITEM_LOADER_NAME, "UI/Atlas/AtlasPackICON2/2dIcon", OnGetCollectionData);
            ManagerTemplate<AniResManager>.instance.GetTexture(ResConfig.ITEM_LOADER_NAME, "UI/Atlas/AtlasPackICON2/icon", OnGetCollectionTex);
        }
        
    }

    private void OnGetCollectionTex()
    {
        collectionTex = ManagerTemplate<AniResManager>.instance.GetTexture(ResConfig.ITEM_LOADER_NAME, "UI/Atlas/AtlasPackICON2/icon", null);
    }

    private void OnGetCollectionData()
    {
        TextAsset itemCollectionTextAsset = ManagerTemplate<AniResManager>.instance.GetTextAsset(ResConfig.ITEM_LOADER_NAME, "UI/Atlas/AtlasPackICON2/2dIcon", null);
        // A null asset leaves collectionData null, so ItemCollectionData later uses the bundled
        // fallback.
        if (itemCollectionTextAsset != null)
        {
            collectionData = itemCollectionTextAsset.text;
        }
    }

    public tk2dSpriteCollectionData ItemCollectionData
    {
        get
        {
            if (itemCollectionData == null)
            {
                // Downloaded text and texture are used only when both have arrived; if either is
                // missing, both are reloaded from Resources, overwriting any half that did arrive.
                if (collectionTex != null && collectionData != null)
                {
                    itemCollectionData = tk2dSpriteCollectionData.CreateFromTexturePacker(tk2dSpriteCollectionSize.ForTk2dCamera(), collectionData, collectionTex);
                }
                else
                {
                    this.collectionData = (Resources.Load("UI/Atlas/AtlasPackICON2/2dIcon") as TextAsset).text;
                    this.collectionTex = Resources.Load("UI/Atlas/AtlasPackICON2/icon") as Texture;
                    itemCollectionData = tk2dSpriteCollectionData.CreateFromTexturePacker(tk2dSpriteCollectionSize.ForTk2dCamera(), collectionData, collectionTex);
                }
            }

            return itemCollectionData;
        }
    }

    private void _OnGetMapChest(params object[] args)
    {
    }

    protected override void OnDispose()
    {
        reset();
        ProtocolManager.instance.RemoveProtocolListener(12104, _OnMapResSyn);
        ProtocolManager.instance.RemoveProtocolListener(12105, _OnPickup);
        ProtocolManager.instance.RemoveProtocolListener(12603, _OnGetMapHonor);
        ProtocolManager.instance.RemoveProtocolListener(12505, _OnGetMapChest);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
        EventManager.instance.RemoveEventListener(EventManager.instance, "HERO_ACTION_CHANGE", OnHeroActionChange);

    }
    /// <summary>
    /// Spawns a pooled honor effect under the honor button's parent, places it over the map cell
    /// the reply names, and tweens it to the button.
    /// </summary>
    private void _OnGetMapHonor(params object[] args)
    {
        MapGetHonorResp resp = args[1] as MapGetHonorResp;
        GameObject eff = Pool.Get(ResConfig.HONOR_ITEM, ManagerTemplate<UIManager>.instance.MainMenuUI.actionButtonGroup.btnHonor.transform.parent.transform);
        eff.GetComponent<PickUpFlyItem>().txtInfo.text = resp.honor.ToString();
        eff.transform.localScale = new Vector3(1,1,0);
        // The cell center goes world to screen through the main camera, z is zeroed, then screen
        // to world through the UI camera so the effect appears over that cell.
        Vector3 pos = Camera.main.WorldToScreenPoint(MapSceneManager.PathGrid.GetCellCenter(resp.x,resp.y));
        pos.z = 0;
        eff.transform.position = Scene.Instance.uiCamera2D.ScreenToWorldPoint(pos);
        // from is read after the position is set, and both ends are local positions under the same
        // parent, so the tween runs in one coordinate space.
        eff.GetComponent<TweenPosition>().from = eff.transform.localPosition;
        eff.GetComponent<TweenPosition>().to = ManagerTemplate<UIManager>.instance.MainMenuUI.actionButtonGroup.btnHonor.transform.localPosition;
    }
    private void OnHeroActionChange(params object[] args)
    {
    }
    /// <summary>
    /// Builds views for records that arrived while no scene was loaded, skipping ids that already
    /// have one, then applies hero sight so out-of-range views start hidden.
    /// </summary>
    private void OnSceneEntered(params object[] args)
    {
        Vector2 playerPos;
        foreach (ResourceGood mapitem in itemData.Values)
        {
            playerPos = new Vector2(mapitem.x, mapitem.y);
            PickableItem item = getItem(mapitem.id);

            if (item == null)
            {
                createItem(playerPos, mapitem);
            }
        }
        UpdateItemSight();
    }

    /// <summary>
    /// Maps each view's world position to a grid node and shows the view only inside the hero's
    /// sight area; SetActive is called only when the state changes.
    /// </summary>
    public void UpdateItemSight()
    {
        foreach (PickableItem item in itemDict.Values)
        {
            if (item != null)
            {
                Vector2 pos = MapSceneManager.PathGrid.GetNode(item.transform.position);
                if (ManagerTemplate<PlayerManager>.instance.IsInHeroSightArea(pos))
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

    /// <summary>
    /// args[0] is the status and args[1] the reply; on status 0 each returned id that still has a
    /// view gets a fly-to-bag action, but views and records stay until a sync deletion or reset
    /// removes them.
    /// </summary>
    private void _OnPickup(params object[] args)
    {
        MapPickupGoodsResp resp = args[1] as MapPickupGoodsResp;
        if ((int)args[0] == 0)
        {
            int ind = 0;
            foreach (long goodId in resp.goods_ids)
            {
                PickableItem item = getItem(goodId);
                if (item != null)
                {
                    // The delay grows only for ids with views, so three found items get 0, 0.1 and
                    // 0.2.
                    ZALMERIOBaseEngine.AddTickObject(new PickFlyBagAction(item.mapItemData.goods_id, item.transform.position, ind++ * 0.1f));
                }
            }
            if (resp.goods_ids != null && resp.goods_ids.Length > 0)
            {
                // Only the first id chooses the sound; these two ids play "MoneyItem" and skip the
                // full-backpack tip.
                if(resp.goods_ids[0] == 299990 || resp.goods_ids[0] == 299991)
                {
                    MusicManager.instance.PlayMusic("MoneyItem", 3);
                }
                else
                {
                    MusicManager.instance.PlayMusic("PickItem", 3);
                    if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
                    {
                        TipsManager.ShowTip(201);
                    }
                }
                
            }
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("pick item error!   " + resp.status);
        }

        // Dispatched on success and failure alike.
        EventManager.instance.DispatchEvent(EventManager.instance, "PICK_ITEM");
    }


    /// <summary>
    /// 服务器地图上的物品更新
    /// </summary>
    /// <param name="args"></param>
    private void _OnMapResSyn(params object[] args)
    {
        // A nonzero status only logs; nothing is added or removed.
        if ((int)args[0] == 0)
        {
            MapGoodSynResp syncMapItemsResponse = args[1] as MapGoodSynResp;
            // Ids that already have a view are skipped entirely, so their record and cell entry
            // are not refreshed.
            foreach (ResourceGood mapitem in syncMapItemsResponse.add_goods)
            {
                Vector2 playerPos = new Vector2(mapitem.x, mapitem.y);
                PickableItem item = getItem(mapitem.id);

                if (item == null)
                {
                    itemData[mapitem.id] = mapitem;
                    // itemPosData holds one item per "x,y" key; a second item arriving on an
                    // occupied cell, or an id already in itemData while its view is missing,
                    // replaces the stored entry.
                    itemPosData[mapitem.x.ToString() + "," + mapitem.y.ToString()] = mapitem;
                    // Before the scene loads only the data is kept; OnSceneEntered later builds
                    // views for every stored entry that has none.
                    if (MapSceneManager.IsSceneLoaded)
                    {
                        createItem(playerPos, mapitem);
                    }
                }
            }
            // Deletions run after additions, so an id listed in both ends up removed.
            foreach (long deleteID in syncMapItemsResponse.del_good_ids)
            {
                RemoveItem(deleteID);
            }

        }
        else
        {
            DaltaVo.Log("------ _OnMapResSyn Error ------", string.Empty);
        }
    }

    /// <summary>
    /// Removes the item's id from both id maps and clears its cell key; with IsRemoveView false the
    /// GameObject is not returned to the pool here.
    /// </summary>
    private void RemoveItem(PickableItem item,bool IsRemoveView=true)
    {
        if(item!=null)
        {
            itemDict.Remove(item.mapItemData.id);
            itemData.Remove(item.mapItemData.id);
            itemPosData.Remove(item.mapItemData.x.ToString() + "," + item.mapItemData.y.ToString());

            if (IsRemoveView)
            {
                Pool.Recycle(item.gameObject, false);
                item = null;
            }
        }
    }

    /// <summary>
    /// With a view, delegates to the overload above; without one, removes only the record and, if
    /// it still points at this record, the cell entry; unknown ids do nothing.
    /// </summary>
    private void RemoveItem(long id)
    {
        PickableItem item = getItem(id);
        if (item == null)
        {
            ResourceGood good;
            if (itemData.TryGetValue(id, out good))
            {
                itemData.Remove(id);
                string posKey = good.x.ToString() + "," + good.y.ToString();
                ResourceGood atPos;
                // The identity check keeps a later record that took over the same cell from being
                // dropped.
                if (itemPosData.TryGetValue(posKey, out atPos) && atPos == good)
                {
                    itemPosData.Remove(posKey);
                }
            }
            return;
        }
        RemoveItem(item);
    }

    /// <summary>
    /// Truncates both coordinates toward zero before building the key, so (3.7, 5.2) looks up
    /// "3,5"; returns null when the cell has no entry.
    /// </summary>
    public ResourceGood GetPickableDrop(Vector2 vec)
    {
        string pos = ((int)vec.x).ToString() + "," + ((int)vec.y).ToString();

        if (itemPosData.ContainsKey(pos))
        {
            return itemPosData[pos];
        }

        return null;
    }

    /// <summary>
    /// Manual pick at a cell: an item not yet pickable shows tip 312; a full backpack shows tip 201
    /// but still picks goods ids 299990 and 299991; otherwise it picks.
    /// </summary>
    public void CheckPickItem(Vector2 pickPos)
    {
        ResourceGood resource = GetPickableDrop(pickPos);
        if (resource != null)
        {
            if (IsItemPickable(resource))
            {
                if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
                {
                    TipsManager.ShowTip(201);
                    if (resource.goods_id == 299990 || resource.goods_id == 299991)
                    {
                        PickObject(pickPos);
                    }
                }
                else
                {
                    PickObject(pickPos);
                }
            }
            else
            {
                TipsManager.ShowTip(312);
            }
        }
    }

    public void ResetPickedDict()
    {
        HasPickedDict.Clear();
    }
    /// <summary>
    /// 获取然后自动拾取物品
    /// </summary>
    /// <param name="lastPickedItem"></param>
    /// <returns></returns>
    public ResourceGood GetPickableDrop(ResourceGood lastPickedItem = null)
    {

        // Auto-pick choice: the nearest view within 10 cells by Chebyshev distance, skipping ids
        // in HasPickedDict and the record passed in; e.g. hero at (5,5) and item at (8,3) gives
        // max(3,2)=3.
        ResourceGood closest = null;
        float closestDist = 1000f;
        foreach (PickableItem item in itemDict.Values)
        {
            if (HasPickedDict.ContainsKey(item.mapItemData.id)) continue;
            if (item == null) continue;
            ResourceGood mapItem = item.mapItemData;

            float dist = Mathf.Max(Mathf.Abs(PlayerManager.heroVO.curGridPos.x - mapItem.x), Mathf.Abs(PlayerManager.heroVO.curGridPos.y - mapItem.y));

            if (dist > 10) continue;
            if (lastPickedItem != null && lastPickedItem == mapItem) continue;

            Config.Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mapItem.goods_id);
            // Equipment (type 1) and all non-coin goods need a free backpack slot; coins (type 29)
            // need only the coin setting; stones (11), IsMedic types (3) and everything else each
            // need their own setting.
            bool itemPickable = false;


            //存在物品
            if (IsItemPickable(mapItem))
            {
                //装备
                if (goodsCfg.type == 1 && !ManagerTemplate<ItemManager>.instance.isBackpackFull())
                {
                    if (CanPickEquip())
                    {
                        itemPickable = true;
                    }
                }
                //金币
                else if (IsCoin(goodsCfg.type))
                {
                    if (CanPickCoin())
                    {
                        itemPickable = true;
                    }
                }
                //其他物品
                else if (!ManagerTemplate<ItemManager>.instance.isBackpackFull())
                {
                    //石头
                    if (IsStone(goodsCfg.type))
                    {
                        if (CanPickStone())
                        {
                            itemPickable = true;
                        }
                    }
                    //药剂
                    else if (IsMedic(goodsCfg.type))
                    {
                        if (CanPickMedic())
                        {
                            itemPickable = true;
                        }
                    }
                    //其他物品
                    else if (CanPickAllItem())
                    {
                        itemPickable = true;
                    }
                }

                // Strict < keeps the first item found among equal distances; the 1000 start is
                // always beaten because candidates are at most 10 away.
                if (itemPickable && dist < closestDist)
                {
                    closest = mapItem;
                    closestDist = dist;
                }

            }
        }
        return closest;

    }

    /// <summary>
    /// Counts views only, so records waiting for a scene are not counted.
    /// </summary>
    public bool hasItemOnGround()
    {
        return itemDict.Count > 0;
    }

    /// <summary>
    /// Free for all once valid_time has passed; before that, only if an owner entry whose time has
    /// passed lists the player. E.g. now 900, valid_time 1000: an entry with time 850 holding the
    /// player's id allows it, one with 950 does not; equal times count as not passed.
    /// </summary>
    private bool IsItemPickable(ResourceGood itemData)
    {
        long curTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        if (itemData.valid_time < curTime)
        {
            return true;
        }
        else
        {
            foreach(IdsTime idTimes in itemData.owner_id)
            {
                if (idTimes.time < curTime && idTimes.ids.Contains(PlayerManager.me.id))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first pickable coin in dictionary order, with no distance limit, or null.
    /// </summary>
    public ResourceGood GetPickableMoney()
    {
        foreach (PickableItem item in itemDict.Values)
        {
            if (item == null) continue;
            ResourceGood mapItem = item.mapItemData;

            Config.Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mapItem.goods_id);

            if (IsCoin(goodsCfg.type))
            {
                if (IsItemPickable(mapItem))
                {
                    if (CanPickCoin())
                    {
                        return mapItem;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Each setting counts as on only when its flag equals exactly 1.
    /// </summary>
    private bool CanPickAllItem()
    {
        return SettingManager.instance.autoAtkData.IsPickAllItem == 1;
    }
    private bool CanPickMedic()
    {
        return SettingManager.instance.autoAtkData.IsPickMedic == 1;
    }

    private bool CanPickColorEquip(int itemType ,int color)
    {
        return SettingManager.instance.autoAtkData.CanPickColorEquip(color) && itemType == 1;
    }

    private bool IsMedic(int itemType)
    {
        return itemType == 3;
    }

    public bool CanPickEquip()
    {
        return SettingManager.instance.autoAtkData.IsPickEquip == 1;
    }

    public bool CanPickCoin()
    {
        return SettingManager.instance.autoAtkData.IsPickCoin == 1;
    }

    private bool IsCoin(int itemType)
    {
        return itemType == 29;
    }

    private bool IsStone(int itemType)
    {
        return itemType == 11;
    }
    private bool CanPickStone()
    {
        return SettingManager.instance.autoAtkData.IsPickStone == 1;
    }

    private PickableItem getItem(Int64 ID)
    {
        if (itemDict.ContainsKey(ID))
        {
            return itemDict[ID];
        }
        return null;
    }

    /// <summary>
    /// 拾物品
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="mapitem"></param>
    private void createItem(Vector2 pos, ResourceGood mapitem)
    {
        // Converts grid coordinates to a tile index and then to that cell's world center; the
        // parent is looked up by name on every call.
        int m_dunTileID = MapSceneManager.PathGrid.GetIndex((int)pos.x, (int)pos.y);
        Vector3 tilePos = MapSceneManager.PathGrid.GetCellCenter(m_dunTileID);

        GameObject playerParent = GameObject.Find("GroundItemLayer");
        GameObject item = Pool.Get("UI/Prefab/Map/Item", playerParent.transform);
        item.transform.position = tilePos;
        PickableItem itemObj = item.GetComponentInChildren<PickableItem>();

        itemObj.UpdatePickItemInfo(mapitem);

        itemDict.Add(mapitem.id, itemObj);
        item.SetActive(true);


    }
    /// <summary>
    /// Non-forced calls send only 5 to 10 seconds after the last mark: the first call arms the mark
    /// and returns null, a call 6 s later sends, and a call 12 s later re-arms and returns null
    /// again. Forced calls always send and reset the mark.
    /// </summary>
    public List<PickableItem> PickItems(bool isForce = false)
    {
        if(lastDungeonPickTime == 0 || ManagerTemplate<TimeManager>.instance.CurLocalTimeSec() - lastDungeonPickTime > 10)
        {
            lastDungeonPickTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();
        }
        if (!isForce && ManagerTemplate<TimeManager>.instance.CurLocalTimeSec() - lastDungeonPickTime < 5)
        {
            return null;
        }
        lastDungeonPickTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();

        if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
        {
            TipsManager.ShowTip(201);
        }

        List<PickableItem> list = new List<PickableItem>();
        List<long> ids = new List<long>();
        // Requests every view on the ground, without the ownership, distance or settings checks
        // used by GetPickableDrop; the full-backpack tip above does not stop the request.
        foreach (PickableItem item in itemDict.Values)
        {
            ids.Add(item.mapItemData.id);
            list.Add(item);
        }

        if (ids.Count > 0)
        {
            MapPickupGoodsReq req = new MapPickupGoodsReq();
            req.auto_ids = ids.ToArray();
            ProtocolManager.instance.SendMessage(12105, req);
            EventManager.instance.DispatchEvent(ManagerTemplate<MapItemManager>.instance, "TOWN_AUTOPICK_TRIGGER");
        }

        // Returns an empty list, not null, when the throttle passes but nothing is on the ground.
        return list;
    }
    /// <summary>
    /// 手动拾取物品
    /// </summary>
    /// <param name="pickPos"></param>
    public void PickObject(Vector2 pickPos)
    {
        // Collects every view whose itemPos equals the given position (Unity's Vector2 == allows a
        // tiny tolerance), so several items on one cell go in one request; nothing is sent when
        // none match.
        List<long> ids = new List<long>();
        foreach (PickableItem item in itemDict.Values)
        {
            if (item.itemPos == pickPos)
            {
                ids.Add(item.mapItemData.id);
            }
        }

        if (ids.Count > 0)
        {
            MapPickupGoodsReq req = new MapPickupGoodsReq();
            req.auto_ids = ids.ToArray();
            ProtocolManager.instance.SendMessage(12105, req);
        }
    }



    /// <summary>
    /// 重新清理拾物品
    /// </summary>
    public void reset()
    {
        // Returns views to the pool and clears all four maps; lastDungeonPickTime and the shared
        // sprite collection are kept.
        foreach (PickableItem item in itemDict.Values)
        {
            if (item != null)
            {
                Pool.Recycle(item.gameObject, false);
            }
        }
        HasPickedDict.Clear();
        itemDict.Clear();
        itemData.Clear();
        itemPosData.Clear();
    }
}
