/*
 * Keeps the client-side copy of the player's item storages (backpack, worn equipment, warehouse,
 * gem store and mount-soul gear) and answers UI questions about them from config tables. OnInit
 * loads the tables and registers handlers; a GET_HERO_INFO event makes GetStorageInfo request all
 * five storages with message 15510, and _OnGetStorageInfo rebuilds the list for whichever location
 * a reply carries. The per-storage change handlers then merge server deltas into the same lists by
 * unique item id. They also adjust use_cell on the cached reply objects, so the fullness checks
 * rely on a full load arriving before any delta. The rest filters the lists, formats property text
 * with colour tags, scores equipment power and sends item, insurance and buy-back requests.
 */
using PrireLin.Managers;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using System.Collections.Generic;
using Config;
using System;

using commonTools;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Singleton through ManagerTemplate; the static info getters below read through instance and
/// return null before an instance exists.
/// </summary>
public class ItemManager : ManagerTemplate<ItemManager>
{


    #region 各类数据


    /// <summary>
    /// Stays true until the first full backpack load finishes, and while true ShowTips returns at
    /// once, so the items received on entering the game raise no pick-up tips. Being static, a new
    /// instance does not set it back to true.
    /// </summary>
    private static bool IsFirst = true;

    /// <summary>
    /// Last full reply for location 4. Its max_cell and use_cell feed the size and fullness checks,
    /// and UpdateBackpackList changes use_cell on this object in place as deltas arrive.
    /// </summary>
    private GoodsPlayerGoodsResp _backpackStorage; //backpack数据
    
    /// <summary>
    /// Last full reply for location 1; exposed through equipmentInfo and used by NewstorageSize.
    /// </summary>
    private GoodsPlayerGoodsResp _equipmentStorage; //装备栏信息

    private GoodsPlayerGoodsResp _warehouseStorage;  //仓库栏信息

    private GoodsPlayerGoodsResp _gemStorage;  //宝石仓库信息

    private GoodsPlayerGoodsResp _mountequipStorage; //兽魂装备栏信息

    /// <summary>
    /// Set by _OnGemEquipNumInfo from message 15142; null until the first successful reply.
    /// </summary>
    public GoodsStoneOpenCellResp geminfo; //获取镶嵌孔的信息

    /// <summary>
    /// Needs both the location 1 and location 4 replies loaded, because either getter returns null
    /// before then and reading max_cell on it throws.
    /// </summary>
    public int NewstorageSize { get { return backpackInfo.max_cell + equipmentInfo.max_cell; } }   //新的storage维度

    /// <summary>
    /// storageSize and backpackStorageSize return the same backpack max_cell; each of these size
    /// properties needs its storage reply loaded first.
    /// </summary>
    public int storageSize { get { return backpackInfo.max_cell; } } //背包格子个数
    public int backpackStorageSize { get { return backpackInfo.max_cell; } }
    public int gemStorageSize { get { return gemstorageInfo.max_cell; } }
    public int warehouseStorageSize { get { return warehouseInfo.max_cell; } }

    /// <summary>
    /// Static getters for the cached replies: null when no instance exists or when that location
    /// has not been loaded yet.
    /// </summary>
    public static GoodsPlayerGoodsResp backpackInfo  //背包数据信息
    {
        get { return instance == null ? null : instance._backpackStorage; }
    }

    public static GoodsPlayerGoodsResp equipmentInfo //装备栏数据信息
    {
        get { return instance == null ? null : instance._equipmentStorage; }
    }

    public static GoodsPlayerGoodsResp warehouseInfo  //仓库数据信息
    {
        get { return instance == null ? null : instance._warehouseStorage; }
    }

    public static GoodsPlayerGoodsResp gemstorageInfo  //宝石仓库数据信息
    {
        get { return instance == null ? null : instance._gemStorage; }
    }

    public static GoodsPlayerGoodsResp mountequipstorageInfo  //兽魂装备栏数据信息
    {
        get { return instance == null ? null : instance._mountequipStorage; }
    }

    /// <summary>
    /// Worn equipment, replaced by a new list on a full location 1 load and merged by
    /// UpdateEquipList; a changed item is removed and re-added, so it moves to the end.
    /// </summary>
    private List<InvGameItem> equipList = new List<InvGameItem>();    //装备栏

    public List<InvGameItem> EquipList
    {
        get { return equipList; }
    }

    private List<InvGameItem> mountequipList = new List<InvGameItem>(); //兽魂装备栏

    public List<InvGameItem> MountEquipList
    {
        get { return mountequipList; }
    }


    /// <summary>
    /// Backpack contents keyed by miteminfo.id. A change stores a new InvGameItem at the same index
    /// instead of altering the old one, so references held by callers keep showing the earlier
    /// values.
    /// </summary>
    private List<InvGameItem> backpackList = new List<InvGameItem>(); //背包列表

    public List<InvGameItem> BackpackList
    {
        get { return backpackList; }
    }

    private List<InvGameItem> warehouseList = new List<InvGameItem>(); // 仓库列表

    public List<InvGameItem> WarehouseList
    {
        get { return warehouseList;}
    }

    /// <summary>
    /// Slots registered for cooldown display; _GoodsCdUpdate restarts the timer on every slot whose
    /// item config id matches an updated cooldown.
    /// </summary>
    public List<CommonItemSlot> ItemIsCD = new List<CommonItemSlot>(); //需要刷新CD表现的物品格子

    private List<InvGameItem> gemStorageList = new List<InvGameItem>(); // 宝石库存列表

    /// <summary>
    /// Type 11 items taken from equipment replies by UpdateGemEquipList; HasEquip compares every
    /// non-type-1 item against this list.
    /// </summary>
    public List<InvGameItem> GemEquiplist = new List<InvGameItem>(); // 镶嵌在装备孔上的宝石列表

    public List<InvGameItem> GemStorageList
    {
        get { return gemStorageList; }
    }

    /// <summary>
    /// Decides whether brand-new backpack entries trigger CheckItem, tips and
    /// BACKPACK_NEW_ITEM_ADD. A full backpack load sets it false; each backpack delta sets it from
    /// resp.flag, 0 for off and 1 for on, and any other flag keeps the previous value.
    /// </summary>
    private bool needShowFlag = true;

    private GoodscfgTbl _gtpl; //物品配置

    private StoneUpdateCfgTbl _suptpl; //宝石升级消耗经验配置

    private StoneUpdateRatioCfgTbl _suprtpl; //宝石不同品级属性比例配置

    private CellbuycfgTbl _cellbuytpl; //不同VIP等级可以购买背包格子数量

    private SubTypeuiCfgTbl _subtypeuitpl; //不同子类型物品的UI触发条件

    private DataStrenSuitTbl _strsuittpl; //装备强化套装配置

    private LvextendcellcfgTbl _lvectpl; //等级增加背包扩展格子

    private CfgEquipSuitDataTbl _equipsuittpl; //装备套装配置

    private CfgStoneSuitTbl _stonesuittpl; //宝石套装配置

    private ConfigEquipInsureTbl _equipinsuretpl;

    private ConfigEquipRepurchaseTbl _equipbuybacktpl;

    /// <summary>
    /// Level last seen by _OnPlayerInfoUpdate; 0 means none has been recorded yet.
    /// </summary>
    private int mPlayerLV;

    //物品冷却信息
    public List<GoodsUseCd> goodscdinfo = new List<GoodsUseCd>();


    //装备判断

    public InvGameItem nBetterEqClick = null;

    /// <summary>
    /// Last full cooldown reply from message 15806.
    /// </summary>
    public GoodsInCdResp goodsallcdresp;

    /// <summary>
    /// Last single cooldown update from message 15807; its goods entry replaces the first entry
    /// with the same cfg_id in goodscdinfo.
    /// </summary>
    public GoodsUseCdUpdateResp goodscdupdateresp;

    
    #region 属性

    /// <summary>
    /// Highest lv in the gem upgrade table, computed once in OnInit; 0 when that table failed to
    /// load.
    /// </summary>
    public int MaxGemLV { get { return maxGemLV; } }    //宝石最大等级


    #endregion

    #region 方法

    /// <summary>
    /// Loads each config table and only logs when one is missing, so later lookups against a
    /// missing table throw. CalMaxGemLV has to run after _suptpl is assigned. Then the events and
    /// protocol handlers that feed the storage lists are registered.
    /// </summary>
    protected override void OnInit()
    {

        SetDisposeOrder(98);

        _gtpl = DataManager.instance.GetData<GoodscfgTbl>(ResConfig.TPL_GOODS);
        if (_gtpl == null)
        {
            Debug.LogError("Error: Lost Goods Config File.");
        }

        //宝石相关
        _suptpl = DataManager.instance.GetData<StoneUpdateCfgTbl>(ResConfig.TPL_GEM_UPGRADE);
        if (_suptpl == null)
        {
            Debug.LogError("Error: Lost Gem UpLV Config File.");
        }

        _suprtpl = DataManager.instance.GetData<StoneUpdateRatioCfgTbl>(ResConfig.TPL_GEM_UPGRADE_RATIO);
        if (_suprtpl == null)
        {
            Debug.LogError("Error: Lost Gem UpLV Ratio Config File.");
        }

        _cellbuytpl = DataManager.instance.GetData<CellbuycfgTbl>(ResConfig.TPL_CELL_BUY);
        if (_cellbuytpl == null)
        {
            Debug.LogError("Error: Lost Cell Buy Config File.");
        }

        _subtypeuitpl = DataManager.instance.GetData<SubTypeuiCfgTbl>(ResConfig.TPL_SUBTYPE_UI);
        if (_subtypeuitpl == null)
        {
            Debug.LogError("Error: Lost Subtype UI Config File.");
        }

        _strsuittpl = DataManager.instance.GetData<DataStrenSuitTbl>(ResConfig.TPL_STRSUIT);
        if (_strsuittpl == null)
        {
            Debug.LogError("Error: Lost Str Suit Config File.");
        }

        _lvectpl = DataManager.instance.GetData<LvextendcellcfgTbl>(ResConfig.TPL_LVEXTENDCELL);
        if (_lvectpl == null)
        {
            Debug.LogError("Error: Lost Level Extend Cell Config File.");
        }

        _stonesuittpl = DataManager.instance.GetData<CfgStoneSuitTbl>(ResConfig.TPL_STONE_SUIT);
        if (_stonesuittpl == null)
        {
            Debug.LogError("Error: Lost Stone Suit Config File.");
        }

        _equipsuittpl = DataManager.instance.GetData<CfgEquipSuitDataTbl>(ResConfig.TPL_EQUIP_SUIT);
        if (_equipsuittpl == null)
        {
            Debug.LogError("Error: Lost Equip Suit Config File.");
        }

        //装备保险以及装备回购
        _equipinsuretpl = DataManager.instance.GetData<ConfigEquipInsureTbl>(ResConfig.TPL_EQUIP_INSURE);
        if(_equipinsuretpl == null)
        {
            Debug.LogError("Error: Lost Equip Insure Config File.");
        }

        _equipbuybacktpl = DataManager.instance.GetData<ConfigEquipRepurchaseTbl>(ResConfig.TPL_EQUIP_BUY_BACK);
        if(_equipbuybacktpl == null)
        {
            Debug.LogError("Error: Lost Equip Buy Back Config File.");
        }

        // With the upgrade table missing this gives 0, and GetGemUpgradeExp then treats every gem
        // with a non-negative level as already at the top level, returning 0 for both values.
        maxGemLV = CalMaxGemLV();

        // GET_HERO_INFO starts the initial fetch of every storage through GetStorageInfo.
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", GetStorageInfo);
        EventManager.instance.AddEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);

        EventManager.instance.AddEventListener(PlayerManager.instance , "PLAYER_GET_OWN_FUNC_LIST" , _OnGetOwnFunList);

        // Every full storage reply arrives on 15510 and is told apart by its location field, so
        // this one handler serves all five requests sent by GetStorageInfo.
        ProtocolManager.instance.AddProtocolListener(15510, _OnGetStorageInfo);
        ProtocolManager.instance.AddProtocolListener(15140, _OnBackPackChange);
        ProtocolManager.instance.AddProtocolListener(15141, _OnEquipmentChange);
        ProtocolManager.instance.AddProtocolListener(15144, _OnWarehouseChange);
        ProtocolManager.instance.AddProtocolListener(15803, _OnGemStorageChange);

        //兽魂装备更新
        ProtocolManager.instance.AddProtocolListener(15145, _OnMountEquipChange);

        ProtocolManager.instance.AddProtocolListener(15142, _OnGemEquipNumInfo);

        ProtocolManager.instance.AddProtocolListener(15200, _OnBuyCellResp);

        ProtocolManager.instance.AddProtocolListener(15550, _OnUseGoodsResp);

        ProtocolManager.instance.AddProtocolListener(61004, _OnChatItemResp);

        //是否开启礼品类型的礼包
        ProtocolManager.instance.AddProtocolListener(15571, _GiftPackageOpen);

        ProtocolManager.instance.AddProtocolListener(13302, _InsureInfo);
        //物品Cd更新
        ProtocolManager.instance.AddProtocolListener(15806, _GoodsUseCd);
        ProtocolManager.instance.AddProtocolListener(15807, _GoodsCdUpdate);
    }

    /// <summary>
    /// Unregisters each event and protocol handler that OnInit added; a handler added there needs a
    /// matching removal here. The storage lists keep their contents.
    /// </summary>
    protected override void OnDispose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", GetStorageInfo);
        EventManager.instance.RemoveEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", _OnPlayerInfoUpdate);
        ProtocolManager.instance.RemoveProtocolListener(15510, _OnGetStorageInfo);
        ProtocolManager.instance.RemoveProtocolListener(15140, _OnBackPackChange);
        ProtocolManager.instance.RemoveProtocolListener(15141, _OnEquipmentChange);
        ProtocolManager.instance.RemoveProtocolListener(15144, _OnWarehouseChange);
        ProtocolManager.instance.RemoveProtocolListener(15803, _OnGemStorageChange);
        ProtocolManager.instance.RemoveProtocolListener(15145, _OnMountEquipChange);
        ProtocolManager.instance.RemoveProtocolListener(15142, _OnGemEquipNumInfo);
        ProtocolManager.instance.RemoveProtocolListener(15200, _OnBuyCellResp);
        ProtocolManager.instance.RemoveProtocolListener(15550, _OnUseGoodsResp);
        ProtocolManager.instance.RemoveProtocolListener(61004, _OnChatItemResp);
        ProtocolManager.instance.RemoveProtocolListener(15806, _GoodsUseCd);
        ProtocolManager.instance.RemoveProtocolListener(15807, _GoodsCdUpdate);

        ProtocolManager.instance.RemoveProtocolListener(15571, _GiftPackageOpen);
        ProtocolManager.instance.RemoveProtocolListener(13302, _InsureInfo);
        EventManager.instance.RemoveEventListener(PlayerManager.instance, "PLAYER_GET_OWN_FUNC_LIST", _OnGetOwnFunList);
    }


    /// <summary>
    /// Appends each entry of a successful full cooldown reply to goodscdinfo; entries already in
    /// the list stay, and failed replies change nothing.
    /// </summary>
    private void _GoodsUseCd(params object[] args)
    {
        if((GErrorCode) args[0]== GErrorCode.ERRNO_SUCCESS)
        {
            goodsallcdresp = args[1] as GoodsInCdResp;
            foreach(var info in goodsallcdresp.goods)
            {
                goodscdinfo.Add(info);
            }
        }
    }

    /// <summary>
    /// Cd物品的操作
    /// </summary>
    /// <param name="slot"></param>
    /// <param name="resp"></param>
    public void _CdControl(CommonItemSlot slot, GoodsUseCd resp)
    {
        // Both times are server milliseconds. If the end time still lies ahead, the remainder
        // becomes seconds for the slot: resp.time 5000 ms after serTime gives 5.0 seconds. An end
        // time already past leaves the slot untouched.
        long serTime = TimeManager.instance.CurServerTime();
        if (serTime < resp.time)
        {
            float cd_time = ((resp.time - serTime) / 1000f);
            slot.ItemisCD(cd_time);
        }
    }

    /// <summary>
    /// Applies one item's cooldown change in two steps: restart the timers on matching registered
    /// slots, then swap the stored cooldown entry for that config id.
    /// </summary>
    private void _GoodsCdUpdate(params object[] args)
    {
        if((GErrorCode) args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            goodscdupdateresp = args[1] as GoodsUseCdUpdateResp;
            if(goodscdupdateresp != null)
            {

                foreach(var info in ItemIsCD)
                {
                    // Slots are matched by item config id, not unique id, so every stack of the
                    // same item shows the new cooldown.
                    if(info.Item.itemcfg.id == goodscdupdateresp.goods.cfg_id)
                    {
                        _CdControl(info, goodscdupdateresp.goods);
                    }
                }


                // Only the first entry with this cfg_id is removed before the new one is appended;
                // with none found the new entry is simply appended.
                int goodsCD = goodscdinfo.FindIndex((GoodsUseCd e) => {
                    return e.cfg_id == goodscdupdateresp.goods.cfg_id;
                });
                if(goodsCD != -1)
                {
                    goodscdinfo.RemoveAt(goodsCD);
                }
                goodscdinfo.Add(goodscdupdateresp.goods);
            }
        }
    }

    private void CdCircle(InvGameItem item,GoodsUseCd gcd)
    {
    }

    /// <summary>
    /// 获取背包和各种存储栏目的信息，进入游戏时调用
    /// </summary>
    /// <param name="args">空，无参数</param>
    private void GetStorageInfo(params object[] args)
    {
        // These location codes are the ones _OnGetStorageInfo sorts replies by: 1 equipment, 4
        // backpack, 5 warehouse, 3 gem store, 6 mount-soul gear.
        GoodsPlayerGoodsReq equipmentreq = new GoodsPlayerGoodsReq() { location = 1 };
        GoodsPlayerGoodsReq backpackreq = new GoodsPlayerGoodsReq() { location = 4 };
        GoodsPlayerGoodsReq warehousereq = new GoodsPlayerGoodsReq() { location = 5 };
        GoodsPlayerGoodsReq gemreq = new GoodsPlayerGoodsReq() { location = 3 };

        // 获取兽魂装备栏
        GoodsPlayerGoodsReq mountequipmentreq = new GoodsPlayerGoodsReq() { location = 6 };

        // The backpack request goes out first; the final 15142 with no body asks for the gem
        // socket info that _OnGemEquipNumInfo stores.
        ProtocolManager.instance.SendMessage(15510, backpackreq);
        ProtocolManager.instance.SendMessage(15510, equipmentreq);
        ProtocolManager.instance.SendMessage(15510, warehousereq);
        ProtocolManager.instance.SendMessage(15510, gemreq);
        ProtocolManager.instance.SendMessage(15510, mountequipmentreq);
        ProtocolManager.instance.SendMessage(15142 , null);
        
    }

    /// <summary>
    /// Re-requests the gem socket info whenever the player's function list shows function 24 as
    /// owned.
    /// </summary>
    private void _OnGetOwnFunList(params object[] args)
    {
        if (PlayerManager.instance.CheckOwnFunction(24))
        {
            ProtocolManager.instance.SendMessage(15142 , null);
        }
    }

    /// <summary>
    /// Static helper that sends a use request for the unique item id and amount; the outcome
    /// arrives through _OnUseGoodsResp.
    /// </summary>
    public static void UseItem(long ownid, int num = 1)
    {
        GoodsUseGoodsReq useitemreq = new GoodsUseGoodsReq() { id = ownid, num = num };
        ProtocolManager.instance.SendMessage(15550, useitemreq);
    }


    /// <summary>
    /// Mount-soul gear goes through the mount panel's chosen mount and message 26007; every other
    /// item type sends its unique id with 15530. With the mount panel closed the call only opens it
    /// and sends nothing, so the player has to equip again.
    /// </summary>
    public static void EquipItem(InvGameItem mitem)
    {
        if(mitem.itemcfg.type == (int)ITEM_TYPE.ITEM_MOUNTEQUIP) //如果是兽魂装备的话
        {
            MountViewPanel mountpanel = (MountViewPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel");

            if(!mountpanel) //没有打开兽魂界面的话
            {
                // Opens the panel and returns without sending an equip request.
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mount/MountPanel", true, "2", 0);
                
                return;
            }
            else
            {
                Mountcfg curmountcfg = ManagerTemplate<MountManager>.instance.ChoiceMount;

                // The chosen mount's soul must be unlocked and its level at least the item's
                // level; each failed check shows a tip and sends nothing.
                if(!ManagerTemplate<MountManager>.instance.IsMountSoulOpen(curmountcfg.id))//锁定状态
                {
                    TipsManager.ShowTip("该兽魂暂未解锁,无法装备.");
                    return;
                }

                MountSoulData msdata = ManagerTemplate<MountManager>.instance.GetMountSoulRespByMountCfg(curmountcfg.id);

                if(msdata.soul.level < mitem.itemcfg.level) //等级不够
                {
                    TipsManager.ShowTip("兽魂等级小于装备等级,无法装备.");
                    return;
                }

                MountPutOnEquipReq mpoereq = new MountPutOnEquipReq();
                mpoereq.goods_id = (int)mitem.miteminfo.id;
                mpoereq.mount_id = curmountcfg.id;

                // Subtypes 1201 to 1204 map to cells 1 to 4; any other subtype leaves cell unset
                // before the request is sent.
                if(mitem.itemcfg.subtype == 1201)
                {
                    mpoereq.cell = 1;
                }
                else if(mitem.itemcfg.subtype == 1202)
                {
                    mpoereq.cell = 2;
                }
                else if(mitem.itemcfg.subtype == 1203)
                {
                    mpoereq.cell = 3;
                }
                else if(mitem.itemcfg.subtype == 1204) 
                {
                    mpoereq.cell = 4;
                }
               
                
                ProtocolManager.instance.SendMessage(26007, mpoereq);

                return;
            }
        }

        // Non-mount items are equipped by unique id; the server's equipment and backpack deltas
        // then update the lists.
        GoodsLoadEquipReq equipitemreq = new GoodsLoadEquipReq() { id = mitem.miteminfo.id };

        ProtocolManager.instance.SendMessage(15530, equipitemreq);

    }

    /// <summary>
    /// Handles full storage replies. For the reply's location the list is replaced with a new one
    /// and the cached reply swapped, so use_cell starts at the server's count before the update
    /// method re-adds every item. A failed reply logs, but the red point refresh and flag reset at
    /// the end still run.
    /// </summary>
    private void _OnGetStorageInfo(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsPlayerGoodsResp resp = args[1] as GoodsPlayerGoodsResp;
            if (resp.location == 1)
            {
                // Equipment starts from an empty list so items removed since the last load
                // disappear; GemEquiplist is merged into as it stands and is not emptied first.
                equipList = new List<InvGameItem>();
                _equipmentStorage = resp;
                UpdateEquipList(resp.goods_list);
                UpdateGemEquipList(resp.goods_list);

            }
            else if (resp.location == 4)
            {
                // Full backpack loads raise no pick-up prompts; needShowFlag stays false until a
                // backpack delta arrives with flag 1.
                needShowFlag = false;
                backpackList = new List<InvGameItem>();
                // Growth of max_cell between two full loads, such as the reload after a cell
                // purchase, shows tip 362 with the gain: 40 cells before and 45 now shows 5. The
                // first load has no earlier reply and shows nothing.
                if (_backpackStorage != null && _backpackStorage.max_cell < resp.max_cell)
                {
                    int deltaCell = (resp.max_cell - _backpackStorage.max_cell);
                    TipsManager.ShowTip(362, new string[] { deltaCell.ToString() });
                }
                _backpackStorage = resp;
                UpdateBackpackList(resp.goods_list);

                Facade.Instance.SendNotification("RE_BACKPACK_INFO");

                EventManager.instance.DispatchEvent(ItemManager.instance, "BACKPACK_STORAGE_VIEW_RESET");
                // From here on ShowTips can raise tips for later additions.
                IsFirst = false;

            }
            else if (resp.location == 5)
            {
                warehouseList = new List<InvGameItem>();
                _warehouseStorage = resp;
                UpdateWarehouseList(resp.goods_list);

                EventManager.instance.DispatchEvent(ItemManager.instance, "WAREHOUSE_REF_STORAGE");
            }
            else if (resp.location == 3)//读宝石的
            {
                Debug.Log("------ Get Gem Storage ------");
                gemStorageList = new List<InvGameItem>();
                _gemStorage = resp;

                // The gem store uses the generic merge with its own list and reply passed in.
                UpdateStorageList(resp.goods_list, gemStorageList, _gemStorage);

                EventManager.instance.DispatchEvent(ItemManager.instance, "GEM_STORAGE_UPDATE");

            }
            else if (resp.location == 6)
            {
                Debug.Log("------ Get Mount Equip Storage ------");
                mountequipList = new List<InvGameItem>();
                _mountequipStorage = resp; //保存兽魂装备数据
                UpdateMountEquipList(resp.goods_list);
            }
            // Sent for every successful reply, whatever its location, so listeners hear it once
            // per storage during the initial load.
            EventManager.instance.DispatchEvent(ItemManager.instance, "STORAGE_DATA_READY");

        }
        else
        {
            Debug.Log("Error: Get Storage Data Error");
        }

        // isClickReStorage is reset here, after the backpack rebuild above has cleared
        // NewGetGoodsList instead of filling it, so later deltas record new goods again.
        UpdateEvolutionRed();
        isClickReStorage = false;

    }

    /// <summary>
    /// 获取相应位置的装备
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public InvGameItem getMyEquip(int id)
    {
        // Linear search of EquipList for the first item whose slot number equals id; null when
        // that slot is empty.
        InvGameItem tmpItem = null;

        for(int i =0;i< EquipList.Count;++i)
        {
            if((int)EquipList[i].slot == id)
            {
                tmpItem = EquipList[i];
                break;
            }
        }

        return tmpItem;

    }

    private void _OnBackPackChange(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsPlayerGoodsUpdateResp resp = args[1] as GoodsPlayerGoodsUpdateResp;
            // flag decides whether additions in this delta raise prompts: 0 silences them, 1
            // enables them, any other value keeps the previous setting.
            if (resp.flag == 0)
            {
                needShowFlag = false;
            }
            else if (resp.flag == 1)
            {
                needShowFlag = true;
            }
            if (resp != null)
            {
                UpdateBackpackList(resp.goods_list);
            }
            // Two events follow every successful delta, BACKPACK_UPDATE with EventManager as the
            // source and COMMON_STORAGE_UPDATE with this manager as the source.
            EventManager.instance.DispatchEvent(EventManager.instance, "BACKPACK_UPDATE");
            EventManager.instance.DispatchEvent(ItemManager.instance, "COMMON_STORAGE_UPDATE");
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Get Item Change Information Error.");
        }

        // Recomputed after every backpack delta, failed or not, as evolution material counts are
        // read from BackpackList.
        UpdateEvolutionRed();
    }

    /// <summary>
    /// Merges mount-soul gear deltas and announces them through the PureMVC facade instead of
    /// EventManager.
    /// </summary>
    private void _OnMountEquipChange(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsMountEquipUpdateResp resp = args[1] as GoodsMountEquipUpdateResp;

            if (resp != null)
            {
                UpdateMountEquipList(resp.goods_list);
            }

            Facade.Instance.SendNotification("MOUNT_EQUIP_CHANGE");
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Get Mount Equipment Change Information Error.");
        }
    }

    /// <summary>
    /// Equipment deltas update both the worn list and the socketed-gem list from the same
    /// goods_list, then send EQUIP_CHANGE through the facade and EQUIPMENT_UPDATE through
    /// EventManager.
    /// </summary>
    private void _OnEquipmentChange(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsPlayerEquipUpdateResp resp = args[1] as GoodsPlayerEquipUpdateResp;
            if (resp != null)
            {
                UpdateEquipList(resp.goods_list);
                UpdateGemEquipList(resp.goods_list);
            }

            Facade.Instance.SendNotification("EQUIP_CHANGE");
            EventManager.instance.DispatchEvent(EventManager.instance, "EQUIPMENT_UPDATE");
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Get Equipment Change Information Error.");
        }

    }

    /// <summary>
    /// Warehouse delta; WAREHOUSE_REF_STORAGE is the same event a full warehouse load sends, so
    /// listeners handle both alike.
    /// </summary>
    private void _OnWarehouseChange(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsPlayerStoreUpdateResp resp = args[1] as GoodsPlayerStoreUpdateResp;
            if (resp != null)
            {
                UpdateWarehouseList(resp.goods_list);
            }
            EventManager.instance.DispatchEvent(ItemManager.instance, "WAREHOUSE_REF_STORAGE");
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Get Warehouse Change Information Error.");
        }
    }


    /// <summary>
    /// Never set to true in this class. While true, brand-new backpack entries are not added to
    /// NewGetGoodsList and the list is cleared instead; _OnGetStorageInfo sets it back to false.
    /// </summary>
    public bool isClickReStorage;
    /// <summary>
    /// Collects brand-new backpack entries only once isFirst_newgoods is false, which this class
    /// never sets itself, and only while no refresh is pending.
    /// </summary>
    public List<InvGameItem> NewGetGoodsList = new List<InvGameItem>();
    public bool isFirst_newgoods = true;
    /// <summary>
    /// flag=1代表可显示toast，flag=0代表不显示
    /// </summary>
    /// <param name="gemUpdate"></param>
    private void GetNewGemHint(GoodsPlayerStoneUpdateResp gemUpdate)
    {
        // With flag 1 every goods entry in the delta raises tip 2661 with its configured name,
        // whatever its total; other flags show nothing.
        if (gemUpdate.flag == 1)
        {
            foreach (GoodsInfoList goods in gemUpdate.goods_list)
            {
                InvGameItem gameitem = new InvGameItem(goods);
                TipsManager.ShowTip(2661, new string[] { gameitem.itemcfg.goodsName });
            }
        }
    }

    /// <summary>
    /// Merges into gemStorageList and _gemStorage, so the location 3 full load has to arrive first:
    /// use_cell is adjusted on that cached reply.
    /// </summary>
    private void _OnGemStorageChange(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsPlayerStoneUpdateResp resp = args[1] as GoodsPlayerStoneUpdateResp;
            if (resp != null)
            {
                UpdateStorageList(resp.goods_list, gemStorageList, _gemStorage);
                GetNewGemHint(resp);
            }

            EventManager.instance.DispatchEvent(ItemManager.instance, "GEM_STORAGE_UPDATE");
        }
        else
        {
            ErrorLogManager.instance.SendErrorLog("Error: Get Gem Storage Change Information Error.");
        }
    }

    /// <summary>
    /// Generic delta merge keyed on unique id. An unknown id is appended, a known id with total 0
    /// is removed, any other known id is replaced by a new InvGameItem. updatelist and
    /// updatestorage must belong to the same storage, as use_cell is adjusted against that list's
    /// length.
    /// </summary>
    private void UpdateStorageList(GoodsInfoList[] array, List<InvGameItem> updatelist, GoodsPlayerGoodsResp updatestorage)
    {
        foreach (GoodsInfoList item in array)
        {
            InvGameItem newitem;

            int index = updatelist.FindIndex((InvGameItem e) =>
            {
                return e.miteminfo.id == item.id;
            });

            if (index == -1)
            {
                newitem = new InvGameItem(item);
                updatelist.Add(newitem);

                // use_cell rises only while it is below the list length, so items the server
                // already counted are not counted twice. Example: a full load with use_cell 3 and
                // three goods re-adds them without change (3 < 3 fails); a fourth item later makes
                // Count 4 and use_cell 4.
                if (updatestorage.use_cell < updatelist.Count)
                {
                    updatestorage.use_cell++;
                }
            }
            else
            {
                if (item.total == 0)
                {
                    updatelist.RemoveAt(index);
                    updatestorage.use_cell--;
                }
                else
                {
                    newitem = new InvGameItem(item);
                    updatelist[index] = newitem;
                }
            }
        }

    }

    /// <summary>
    /// Same merge as UpdateStorageList, written against warehouseList and _warehouseStorage, which
    /// therefore must be loaded before a warehouse delta arrives.
    /// </summary>
    private void UpdateWarehouseList(GoodsInfoList[] array)
    {
        foreach (GoodsInfoList item in array)
        {
            InvGameItem newitem;

            int index = warehouseList.FindIndex((InvGameItem e) =>
            {
                return e.miteminfo.id == item.id;
            });

            if (index == -1)
            {
                newitem = new InvGameItem(item);
                warehouseList.Add(newitem);

                if (_warehouseStorage.use_cell < warehouseList.Count)
                {
                    _warehouseStorage.use_cell++;
                }
            }
            else
            {
                if (item.total == 0)
                {
                    warehouseList.Remove(warehouseList[index]);
                    _warehouseStorage.use_cell--;
                }
                else
                {
                    newitem = new InvGameItem(item);
                    warehouseList[index] = newitem;
                }
            }
        }

    }

    /// <summary>
    /// Backpack merge with side effects: negative totals are logged and skipped, brand-new entries
    /// may prompt and be recorded as new goods, and a grown stack prompts for the gained amount.
    /// After the whole batch the mount and wing managers re-check their conditions.
    /// </summary>
    private void UpdateBackpackList(GoodsInfoList[] array)
    {
        foreach (GoodsInfoList info in array)
        {
            if (info.total < 0)
            {
                ErrorLogManager.instance.SendErrorLog("Error: Get total < 0 item new add.");
                continue;
            }

            // Built before the lookup so both the add branch and the change branch use the new
            // total.
            InvGameItem newitem = new InvGameItem(info);

            int index = backpackList.FindIndex((InvGameItem e) =>
            {
                return e.miteminfo.id == info.id;
            });

            if (index == -1)
            {
                backpackList.Add(newitem);

                // Recording new goods needs isFirst_newgoods false and no pending refresh; a
                // pending refresh clears the list instead.
                if (isFirst_newgoods == false && isClickReStorage == false)
                {
                    NewGetGoodsList.Add(newitem);
                }

                if (isClickReStorage == true)
                {
                    NewGetGoodsList.Clear();
                }

                // needShowFlag gates the usability check, the pick-up tip and
                // BACKPACK_NEW_ITEM_ADD for brand-new entries only; stack increases in the branch
                // below ignore it.
                if (needShowFlag)
                {
                    CheckItem(newitem, "get_item");
                    ShowTips(newitem, newitem.miteminfo.total);
                    EventManager.instance.DispatchEvent(ItemManager.instance, "BACKPACK_NEW_ITEM_ADD");
                }

                // After a full load whose reply says use_cell 10 for 10 goods the count stays 10;
                // a later delta adding an 11th entry makes Count 11 and raises use_cell to 11.
                if (_backpackStorage.use_cell < backpackList.Count)
                {
                    _backpackStorage.use_cell++;
                }

            }
            else
            {
                if (info.total == 0)
                {
                    // Total 0 removes the stack and frees one counted cell.
                    backpackList.RemoveAt(index);
                    _backpackStorage.use_cell--;
                }
                else
                {
                    // Gain is the new total minus the stored one: 3 stored and 8 received gives 5,
                    // so the tip reports 5. A drop gives a negative value and no check or tip.
                    int delta = newitem.miteminfo.total - backpackList[index].total;
                    if (delta > 0)
                    {
                        CheckItem(newitem, "get_item");
                        ShowTips(newitem, delta);
                    }
                    backpackList[index] = newitem;
                }
            }
        }

        // These re-checks run once per batch, even when nothing in it changed.
        ManagerTemplate<MountManager>.instance.CalConditionFulfill();
        ManagerTemplate<MountManager>.instance.UpdateRedForMountSoul();

        ManagerTemplate<WingManager>.instance.CalConditionFulfill();
    }

    /// <summary>
    /// Matches by unique id through locateEquip: total 0 removes the item, another total replaces
    /// it by removing and re-adding at the end, and an unknown id is appended.
    /// </summary>
    private void UpdateEquipList(GoodsInfoList[] array)
    {
        foreach (GoodsInfoList item in array)
        {
            InvGameItem newitem = new InvGameItem(item);
            InvGameItem temp = locateEquip(newitem.miteminfo.id);

            if (temp != null)
            {
                if (newitem.miteminfo.total == 0)
                {
                    equipList.Remove(temp);
                }
                else
                {
                    equipList.Remove(temp);
                    equipList.Add(newitem);
                }
            }
            else
            {
                equipList.Add(newitem);
            }
        }
    }

    /// <summary>
    /// Same merge as UpdateEquipList over mountequipList, looked up through locateMountEquip.
    /// </summary>
    private void UpdateMountEquipList(GoodsInfoList[] array)
    {
        foreach (GoodsInfoList item in array)
        {
            InvGameItem newitem = new InvGameItem(item);
            InvGameItem temp = locateMountEquip(newitem.miteminfo.id);

            if (temp != null)
            {
                if (newitem.miteminfo.total == 0)
                {
                    mountequipList.Remove(temp);
                }
                else
                {
                    mountequipList.Remove(temp);
                    mountequipList.Add(newitem);
                }
            }
            else
            {
                mountequipList.Add(newitem);
            }
        }
    }


    /// <summary>
    /// Keeps only type 11 items from an equipment batch, merged into GemEquiplist by unique id
    /// under the same rules as UpdateEquipList. GEM_EQUIP_UPDATE goes out with each processed type
    /// 11 item, removed ones included.
    /// </summary>
    private void UpdateGemEquipList(GoodsInfoList[] array)
    {
        foreach (GoodsInfoList item in array)
        {
            InvGameItem newitem = new InvGameItem(item);
            if (newitem.itemcfg.type == 11)
            {
                if (locateGem(newitem.miteminfo.id) != null)
                {
                    if (newitem.miteminfo.total == 0)
                    {
                        GemEquiplist.Remove(locateGem(newitem.miteminfo.id));
                    }
                    else
                    {
                        GemEquiplist.Remove(locateGem(newitem.miteminfo.id));
                        GemEquiplist.Add(newitem);
                    }
                }
                else
                {

                    GemEquiplist.Add(newitem);
                }
                EventManager.instance.DispatchEvent(ItemManager.instance, "GEM_EQUIP_UPDATE", newitem);
            }
        }
    }



    /// <summary>
    /// Failed replies leave geminfo as it was.
    /// </summary>
    private void _OnGemEquipNumInfo(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsStoneOpenCellResp resp = args[1] as GoodsStoneOpenCellResp;
            geminfo = resp;
        }
    }

    /// <summary>
    /// A successful purchase with status 1 re-requests the full backpack, whose reply then shows
    /// the cell-gain tip in _OnGetStorageInfo.
    /// </summary>
    private void _OnBuyCellResp(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            GoodsBuyCellResp resp = args[1] as GoodsBuyCellResp;
            if (resp.status == 1)
            {
                GoodsPlayerGoodsReq backpackreq = new GoodsPlayerGoodsReq() { location = 4 };
                ProtocolManager.instance.SendMessage(15510, backpackreq);
            }
        }
    }





    /// <summary>
    /// The error code is not read here; status 1 with a nonzero goods_id shows the used-item tip
    /// and checks whether an auto-attack HP or MP item has run out.
    /// </summary>
    private void _OnUseGoodsResp(params object[] args)
    {
        var resp = args[1] as GoodsUseGoodsResp;
        if (resp.status == 1 && resp.goods_id != 0)
        {

            ShowUseGoodsTip(resp.goods_id);
            CheckShowLessMedicTip(resp.goods_id);

        }

    }

    /// <summary>
    /// 挂机场景中药品用完时发出缺少物品的事件
    /// </summary>
    /// <param name="goodsId"></param>
    private void CheckShowLessMedicTip(long goodsId)
    {
        // Only scene types 1, 8 and 6 are checked. When the used config id equals the auto-attack
        // MP or HP item and no backpack stack of it remains, BACKPACK_REQUIRE_ITEM goes out with
        // that id. MP is tested first, so if both settings name the same item only that branch
        // runs.
        if (MapSceneManager.instance.getCurMapInfo().sceneType == 1
            || MapSceneManager.instance.getCurMapInfo().sceneType == 8
            || MapSceneManager.instance.getCurMapInfo().sceneType == 6)
        {
            if ((int)goodsId == SettingManager.instance.autoAtkData.MPItemID)
            {
                List<InvGameItem> items = ManagerTemplate<ItemManager>.instance.SpecifyItem(SettingManager.instance.autoAtkData.MPItemID);
                if(items.Count == 0)
                {
                    EventManager.instance.DispatchEvent(ManagerTemplate<ItemManager>.instance, "BACKPACK_REQUIRE_ITEM", goodsId);
                }
            }
            else if ((int)goodsId == SettingManager.instance.autoAtkData.HPItemID)
            {
                List<InvGameItem> items = ManagerTemplate<ItemManager>.instance.SpecifyItem(SettingManager.instance.autoAtkData.HPItemID);
                if(items.Count == 0)
                {
                    EventManager.instance.DispatchEvent(ManagerTemplate<ItemManager>.instance, "BACKPACK_REQUIRE_ITEM", goodsId);
                }
            }
        }
    }

    


    /// <summary>
    /// The id has to exist in the goods table, because the config's name is read without a null
    /// check.
    /// </summary>
    private void ShowUseGoodsTip(long goodsId)
    {
        Goodscfg gcfg = GetGoodsCfg(goodsId);
        TipsResp tip = TipsManager.CreateResp();
        tip.tips_id = 325;
        tip.text_list = new string[] { gcfg.goodsName };
        TipsManager.ShowTip(tip);
    }


    private Dictionary<long, GoodsInfoList> chatItemDict = new Dictionary<long, GoodsInfoList>();



    /// <summary>
    /// Cached ids answer at once with GET_CHAT_ITEM_COMP; other ids send 61004, and _OnChatItemResp
    /// raises the same event, so callers listen for one event either way.
    /// </summary>
    public void GetChatItem(int id)
    {
        if (!chatItemDict.ContainsKey(id))
        {
            ChatRequestItemReq req = new ChatRequestItemReq();
            req.id = id;
            ProtocolManager.instance.SendMessage(61004, req);
        }
        else
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "GET_CHAT_ITEM_COMP", chatItemDict[id]);
        }
    }

    private void _OnChatItemResp(params object[] args)
    {
        // Only the first goods entry is forwarded; an empty or missing list sends no event.
        ChatRequestItemResp resp = args[1] as ChatRequestItemResp;

        if (resp.goods_info != null && resp.goods_info.Length > 0)
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "GET_CHAT_ITEM_COMP", resp.goods_info[0]);
        }
    }

    /// <summary>
    /// The first call only records the level. A later change re-checks every backpack item with the
    /// level_up trigger, so items that just became usable can prompt: recorded 29 and now 30 runs
    /// CheckItem once per item.
    /// </summary>
    private void _OnPlayerInfoUpdate(params object[] args)
    {
        if (mPlayerLV == 0)
        {
            mPlayerLV = PlayerManager.me.lv;
        }

        if (mPlayerLV != PlayerManager.me.lv)
        {
            mPlayerLV = PlayerManager.me.lv;
            foreach (InvGameItem item in BackpackList)
            {
                CheckItem(item, "level_up");
            }
        }

    }



    /// <summary>
    /// Prompts only for items the player can use now whose subtype has a UI config with askuse 1
    /// and whose triggerCond holds the trigger, get_item or level_up. Each listed effect condition
    /// then runs: power_up looks for better equipment, buff_compare for a missing buff, other names
    /// are ignored.
    /// </summary>
    private void CheckItem(InvGameItem item, string triggerType)
    {
        if (!CanUse(item.itemcfg))
        {
            return;
        }

        SubTypeuiCfg uicfg = GetSubtypeUICfg(item.itemcfg.subtype);

        if (uicfg == null)
        {
            return;
        }

        if (uicfg.askuse == 1 && uicfg.triggerCond.Contains(triggerType))
        {
            foreach (string cond in uicfg.takeEffectCond)
            {
                switch (cond)
                {
                    case "power_up":
                        ShowEquipHint(item);
                        break;
                    case "buff_compare":
                        CheckBuffItem(item);
                        break;
                }
            }
        }
    }


    //显示更好的装备提示操作
    private void ShowEquipHint(InvGameItem item)
    {
        // With nothing worn in that subtype the item is announced as better outright; otherwise
        // only a GreaterThanEquip result of 1 announces it.
        if (HasEquip(item).Count > 0)
        {
            if (GreaterThanEquip(item) == 1)
            {
                EventManager.instance.DispatchEvent(ItemManager.instance, "BACKPACK_GET_BETTER_EQUIP", item);
            }

        }
        else
        {
            EventManager.instance.DispatchEvent(ItemManager.instance, "BACKPACK_GET_BETTER_EQUIP", item);
        }


    }


    //显示提高buff物品
    private void CheckBuffItem(InvGameItem item)
    {
        // Announces the item only when none of its otherBuffer ids is an active buff on the
        // player; one match is enough to stay silent.
        bool hasBuff = false;
        foreach (Config.GoodsBuff buff in item.itemcfg.otherBuffer)
        {
            int index = ManagerTemplate<PlayerManager>.instance.MyBuff().FindIndex((BuffData e) => {
                return e.cfgID == buff.id;
            });
            if (index != -1)
            {
                hasBuff = true;
            }
        }

        if (!hasBuff)
        {
            EventManager.instance.DispatchEvent(ItemManager.instance, "BACKPACK_GET_BUFF_ITEM", item);
        }
    }

    //弹出某个道具被放入道具栏
    private void ShowTips(InvGameItem gameitem, int delta)
    {
        // Silent before the first full backpack load and for negative amounts. Type 1 items use
        // tip 101 with the name only; other types use tip 100 with name and amount.
        if (IsFirst)
        {
            return;
        }
        if (delta < 0)
        {
            return;
        }
        TipsResp tipsResp = TipsManager.CreateResp();
        if (gameitem.itemcfg.type == 1)
        {
            tipsResp.tips_id = 101;
            tipsResp.text_list = new string[] { gameitem.itemcfg.goodsName };
        }
        else
        {
            tipsResp.tips_id = 100;
            tipsResp.text_list = new string[] { gameitem.itemcfg.goodsName, delta.ToString() };
        }

        TipsManager.ShowTip(tipsResp);
    }

    /// <summary>
    /// 获取指定type的物品列表
    /// </summary>
    /// <param name="type">物品类型，enum在InvGameItem中</param>
    /// <returns>指定type的物品列表</returns>
    public List<InvGameItem> GetItemlistByType(int type)
    {
        // Returns new InvGameItem wrappers with location renumbered 1, 2, 3 in backpack order; the
        // stored items keep their own location.
        List<InvGameItem> typeitems = new List<InvGameItem>();
        int count = 1;
        foreach (InvGameItem item in BackpackList)
        {
            if (item.itemcfg.type == type)
            {
                InvGameItem newitem = new InvGameItem(item.miteminfo);
                newitem.location = (short)count;
                count++;
                typeitems.Add(newitem);
            }
        }
        return typeitems;
    }

    /// <summary>
    /// Returns the stored objects themselves, unlike GetItemlistByType, so changes to them show in
    /// BackpackList.
    /// </summary>
    public List<InvGameItem> GetItemListBySubtype(int subtype)
    {
        List<InvGameItem> itemList = BackpackList.FindAll((InvGameItem e) => {
            return e.itemcfg.subtype == subtype;
        });

        return itemList;
    }

    /// <summary>
    /// 获取可回收物品（药品）
    /// </summary>
    /// <returns>可回收药品清单</returns>
    public List<InvGameItem> GetRecoveryItemList()
    {
        // Takes the renumbered type 3 items and drops subtypes 306, 307, 309 and 310. Removal
        // happens in a second loop because a List cannot be changed while it is being enumerated;
        // the numbering is not redone, so gaps can remain.
        List<InvGameItem> typeitems = GetItemlistByType(3);
        List<InvGameItem> otheritem = new List<InvGameItem>();
        foreach (InvGameItem type in typeitems)
        {
            switch (type.itemcfg.subtype)
            {
                case 306:
                case 307:
                case 309:
                case 310:
                otheritem.Add(type);
                break;
            }
            
        }
        foreach (InvGameItem type in otheritem)
        {
            typeitems.Remove(type);
        }
        return typeitems;
    }

    /// <summary>
    /// Type 3 items for "HP" (subtypes 301, 303, 304, 308) or "MP" (302, 303, 305, 308); 303 and
    /// 308 are in both. Numbered from 1 like GetItemlistByType, and any other string gives an empty
    /// list.
    /// </summary>
    public List<InvGameItem> GetRecoveryItemlistByType(string type)
    {
        List<InvGameItem> items = new List<InvGameItem>();
        int count = 1;
        foreach (InvGameItem item in BackpackList)
        {
            if (item.itemcfg.type == 3)
            {
                if (type == "HP")
                {
                    if (item.itemcfg.subtype == 304 || item.itemcfg.subtype == 308
                        || item.itemcfg.subtype == 301 || item.itemcfg.subtype == 303)
                    {
                        InvGameItem newitem = new InvGameItem(item.miteminfo);
                        newitem.location = (short)count;
                        count++;
                        items.Add(newitem);
                    }
                }
                else if (type == "MP")
                {
                    if (item.itemcfg.subtype == 305 || item.itemcfg.subtype == 308
                        || item.itemcfg.subtype == 302 || item.itemcfg.subtype == 303)
                    {
                        InvGameItem newitem = new InvGameItem(item.miteminfo);
                        newitem.location = (short)count;
                        count++;
                        items.Add(newitem);
                    }
                }
            }
        }
        return items;
    }

    /// <summary>
    /// True only when the item's evolution recipe exists and the backpack holds at least num of
    /// every cost item; an unknown recipe gives false. Example: a cost of 3 for an id with 2 held
    /// sets false, and no later entry can set it back.
    /// </summary>
    public bool UpdateEvolutionRedHint(InvGameItem _evolutionItem)  
    {
        //显示红点
        bool canEvolution = false;
        Gradualecfg gf = ManagerTemplate<CraftManager>.instance.GetGradualeRecipe(_evolutionItem.itemcfg.evolutionRecipe);
        if (gf != null)
        {
            canEvolution = true;
            for (int i = 0; i < gf.costGoods.Count; i++)
            {
                if (gf.costGoods[i] != null)
                {
                    // A temporary InvGameItem is built from the cost's cfgId only to reach
                    // itemcfg.id for the backpack count.
                    InvGameItem mInvitem = new InvGameItem(gf.costGoods[i].cfgId, 0, 0);
                    int lownum = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mInvitem.itemcfg.id);
                    int needItemCount = gf.costGoods[i].num;
                    if (needItemCount > lownum)
                    {
                        canEvolution = false;
                    }
                }
            }
        }
        return canEvolution;
    }

    /// <summary>
    /// Sets the craft red point to 1 as soon as one evolvable backpack item can evolve and stops
    /// there. With no evolvable items, or while items fail the check, it is set to 0.
    /// </summary>
    public void UpdateEvolutionRed()
    {
        List<InvGameItem> evolutionItemlist = ManagerTemplate<ItemManager>.instance.GetCanEvolutionItemlist();
        if (evolutionItemlist.Count == 0)
        {
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE4_ENVOTHION", 0);
        }
        foreach (InvGameItem _evolutionItem in evolutionItemlist)
        {
            if(_evolutionItem != null)
            {
                if (UpdateEvolutionRedHint(_evolutionItem))
                {
                    ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE4_ENVOTHION", 1);
                    break;
                }
                else
                {
                    ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE4_ENVOTHION", 0);
                }
            }
        }
        
    }

    /// <summary>
    /// 获取背包中可进阶的物品
    /// </summary>
    /// <returns></returns>
    public List<InvGameItem> GetCanEvolutionItemlist()
    {
        // Stored backpack objects whose config marks canEvolution 1.
        List<InvGameItem> evolutionItem = new List<InvGameItem>();
        foreach (InvGameItem item in BackpackList)
        {
            if (item.itemcfg.canEvolution == 1)
            {
                evolutionItem.Add(item);
            }
        }
        return evolutionItem;
    }


    /// <summary>
    /// 获取身上穿着的，可以进阶的装备
    /// </summary>
    /// <returns></returns>
    public List<InvGameItem> EqiList()
    {
        // Same canEvolution filter over worn equipment instead of the backpack.
        List<InvGameItem> EvoItem = new List<InvGameItem>();
        foreach (InvGameItem item in EquipList)
        {
            if (item.itemcfg.canEvolution == 1)
            {
                EvoItem.Add(item);
            }
        }
        return EvoItem;
    }


    /// <summary>
    /// 获取背包中的兽魂装备
    /// </summary>
    /// <returns></returns>
    public List<InvGameItem> GetMountEquipItemList()
    {
        // Backpack items of type ITEM_MOUNTEQUIP, the type EquipItem routes to the mount path.
        List<InvGameItem> mountitem = new List<InvGameItem>();
        foreach (InvGameItem item in BackpackList)
        {
            if (item.itemcfg.type == (int)ITEM_TYPE.ITEM_MOUNTEQUIP) //是兽魂装备
            {
                mountitem.Add(item);
            }
        }
        return mountitem;
    }

    /// <summary>
    /// Stored backpack objects whose config marks canDecompose 1.
    /// </summary>
    public List<InvGameItem> GetCanDecomposeItemlist()
    {
        List<InvGameItem> decomposeItem = new List<InvGameItem>();
        foreach (InvGameItem item in BackpackList)
        {
            if (item.itemcfg.canDecompose == 1)
            {
                decomposeItem.Add(item);
            }
        }
        return decomposeItem;
    }


    /// <summary>
    /// 获取技能升级道具，按品质排序
    /// </summary>
    public List<InvGameItem> GetSkillUpLvMaterialList()
    {
        // Subtype 907 items sorted by ascending colour, then rewrapped with location 1 to n in
        // that order. List.Sort is not stable, so items of equal colour may come out in any order.
        List<InvGameItem> itemlist = new List<InvGameItem>();
        
        List<InvGameItem> allSkillList = GetItemListBySubtype(907);

        List<InvGameItem> sortedList = new List<InvGameItem>();
        
        foreach(var item in allSkillList)
        {
            sortedList.Add(item);
        }

        sortedList.Sort(new SortItemByColor());

        for (int count = 0; count < sortedList.Count; count++)
        {
            InvGameItem newitem = new InvGameItem(sortedList[count].miteminfo);
            newitem.location = (short)(count + 1);
            itemlist.Add(newitem);
        }

        return itemlist;
    }

    public List<int> GetSkillUpLvMaterialConfigIDs()
    {
        List<int> idlist = new List<int>();
        // Config ids of every subtype 907 row in the goods table, held or not, in table order.
        List<Goodscfg> temp_Goods_Cfg_List = _gtpl.data.FindAll((Goodscfg e) =>
        {
            return e.subtype == 907;
        });

        temp_Goods_Cfg_List.ForEach((Goodscfg e) =>
        {
            idlist.Add(e.id);
        });

        return idlist;
    }

    /// <summary>
    /// 熔炼材料
    /// </summary>
    /// <returns></returns>
    public List<InvGameItem> GetSkillLvMaterialList()
    {
        // FindAll builds a new list, so sorting it by ascending exp leaves BackpackList in its own
        // order.
        List<InvGameItem> itemlist = GetItemListBySubtype(907);
        itemlist.Sort(new SortItemByExp());
        return itemlist;
    }

    /// <summary>
    /// Ascending exp from the item config; used by GetSkillLvMaterialList.
    /// </summary>
    private class SortItemByExp : IComparer<InvGameItem>
    {
        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item1.itemcfg.exp.CompareTo(item2.itemcfg.exp);
        }
    }

    /// <summary>
    /// Ascending config colour; used by GetSkillUpLvMaterialList.
    /// </summary>
    private class SortItemByColor : IComparer<InvGameItem>
    {
        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item1.itemcfg.color.CompareTo(item2.itemcfg.color);
        }
    }

    /// <summary>
    /// Ascending location, matching the 1-based numbers written by the list builders above.
    /// </summary>
    public class SortItemByLoc : IComparer<InvGameItem>
    {
        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item1.location.CompareTo(item2.location);
        }
    }

    /// <summary>
    /// The arguments are swapped, so larger bind values sort first.
    /// </summary>
    public class SortItemByBind : IComparer<InvGameItem>
    {
        public int Compare(InvGameItem item1, InvGameItem item2)
        {
            return item2.miteminfo.bind.CompareTo(item1.miteminfo.bind);
        }
    }

    /// <summary>
    /// 根据物品配置ID获取物品列表
    /// </summary>
    /// <param name="cfgid">物品配置ID</param>
    /// <returns>物品背包中物品列表</returns>
    public List<InvGameItem> SpecifyItem(long cfgid)
    {
        // Matches goods_id, the config id, over the backpack and returns every stack holding it.
        List<long> idlist = new List<long>();
        idlist.Add(cfgid);
        return SpecifyItem(idlist);
    }

    /// <summary>
    /// Sums the totals of backpack stacks with that config id whose bind is 0: stacks of 5 (bind 0)
    /// and 3 (bind 1) give 5.
    /// </summary>
    public int SpecifyItemUnBlend(long cfgid)
    {
        List<InvGameItem> items = SpecifyItem(cfgid);
        int specificNum = 0;
        foreach(InvGameItem item in items)
        {
            if(item.miteminfo.bind == 0)
            {
                specificNum += item.miteminfo.total;
            }
        }
        return specificNum;
    }

    /// <summary>
    /// Same sum with bound stacks included, so that example gives 8; 0 when nothing matches.
    /// </summary>
    public int SpecifyItemCount(long cfgid)
    {
        List<InvGameItem> items = SpecifyItem(cfgid);
        int specificNum = 0;
        foreach (InvGameItem item in items)
        {
            specificNum += item.miteminfo.total;
        }
        return specificNum;
    }

    /// <summary>
    /// Total of the backpack stack with the same config id and the same miteminfo.location as item;
    /// if several match the last one wins, and none gives 0.
    /// </summary>
    public int SpecifyOneItemCount(InvGameItem item)
    {
        List<InvGameItem> items = SpecifyItem(item.itemcfg.id);
        int num = 0;
        foreach (InvGameItem i in items)
        {
            if (i.miteminfo.location == item.miteminfo.location)
            {
                num = i.miteminfo.total;
            }
        }
        return num;
    }

    /// <summary>
    /// Backpack items whose config type matches, as stored objects in backpack order.
    /// </summary>
    public List<InvGameItem> getTypeItem(int type,int subType)
    {
        List<InvGameItem> list = new List<InvGameItem>();
        for (int i = 0; i < BackpackList.Count;++i )
        {
            InvGameItem item = BackpackList[i];
            if(item.itemcfg.type == type)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Backpack variant of the config id search.
    /// </summary>
    public List<InvGameItem> SpecifyItem(List<long> cfgList)
    {
        return SpecifyItem(cfgList, BackpackList);
    }

    

    /// <summary>
    /// Worn-equipment variant of the same search.
    /// </summary>
    public List<InvGameItem> SpecifyItemInEquip(List<long> cfgList)
    {
        return SpecifyItem(cfgList, EquipList);
    }

    /// <summary>
    /// Every item is compared with every id and added once per matching id, so a duplicate id in
    /// cfgList adds the same item twice.
    /// </summary>
    private List<InvGameItem> SpecifyItem(List<long> cfgList, IEnumerable<InvGameItem> items)
    {
        List<InvGameItem> specificlist = new List<InvGameItem>();

        foreach (InvGameItem item in items)
        {
            foreach (long id in cfgList)
            {
                if (item.miteminfo.goods_id == id)
                {
                    specificlist.Add(item);
                }
            }
        }

        return specificlist;
    }

    /// <summary>
    /// 根据物品唯一ID在背包和和装备中找物品
    /// </summary>
    /// <param name="id">唯一物品ID</param>
    /// <returns>返回一个物品，注意ID的唯一性</returns>
    public InvGameItem locateItem(long id)
    {
        // The backpack is searched first; only when the id is absent there is EquipList tried, and
        // null comes back when neither holds it.
        int index = BackpackList.FindIndex((InvGameItem e) => { return e.miteminfo.id == id; });
        if (index != -1)
        {
            return BackpackList[index];
        }
        else
        {
            return EquipList.Find((InvGameItem e) => { return e.miteminfo.id == id; });
        }
    }

    /// <summary>
    /// locateGem, locateEquip and locateMountEquip each search one list by unique id and return
    /// null when absent.
    /// </summary>
    public InvGameItem locateGem(long id)
    {
        return GemEquiplist.Find((InvGameItem e) => { return e.miteminfo.id == id; });
    }

    public InvGameItem locateEquip(long id)
    {
        return equipList.Find((InvGameItem e) => { return e.miteminfo.id == id; });
    }

    public InvGameItem locateMountEquip(long id)
    {
        return mountequipList.Find((InvGameItem e) => { return e.miteminfo.id == id; }); //装备栏里有没有这个装备
    }

    /// <summary>
    /// HasEquip(item)返回的列表长度最大为2，当提示道具为戒指和手镯，且提交角色穿上了两个戒指或手镯
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public List<InvGameItem> HasEquip(InvGameItem item)
    {
        // Type 1 items are compared by subtype with worn equipment; any other type is compared by
        // subtype with GemEquiplist.
        List<InvGameItem> items = new List<InvGameItem>();

        if (item.itemcfg.type == 1)
        {
            items = equipList.FindAll((InvGameItem e) => { return e.itemcfg.subtype == item.itemcfg.subtype; });
        }
        else
        {
            items = GemEquiplist.FindAll((InvGameItem e) => { return e.itemcfg.subtype == item.itemcfg.subtype; });
        }
        

        return items;
    }



    /// <summary>
    /// Only mount-soul gear is compared, against the gear MountManager returns for the chosen
    /// mount; any other type gives an empty list.
    /// </summary>
    public List<InvGameItem> HasMountEquip(InvGameItem item) //当前坐骑兽魂装备栏中同部位的装备
    {
        List<InvGameItem> items = new List<InvGameItem>();

        List<InvGameItem> mountequipslots = new List<InvGameItem>();

        if (item.itemcfg.type == (int)ITEM_TYPE.ITEM_MOUNTEQUIP) //是兽魂装备才需要比较
        {
            mountequipslots = ManagerTemplate<MountManager>.instance.SetCurrentMountEquip(ManagerTemplate<MountManager>.instance.ChoiceMount);
           
            items = mountequipslots.FindAll((InvGameItem e) => { return e.itemcfg.subtype == item.itemcfg.subtype; });                
        }

        return items;
    }


    /// <summary>
    /// Worn items whose subtype equals equiptype.
    /// </summary>
    public List<InvGameItem> HasEquip(int equiptype)
    {
        List<InvGameItem> items = new List<InvGameItem>();
        items = equipList.FindAll((InvGameItem e) => { return e.itemcfg.subtype == equiptype; });
        return items;
    }

    /// <summary>
    /// Backing field for MaxGemLV, set once in OnInit.
    /// </summary>
    private int maxGemLV;

    /// <summary>
    /// First row for that VIP level, or null.
    /// </summary>
    public Cellbuycfg GetCellbuyCfg(int viplv)
    {
        Cellbuycfg cbcfg = _cellbuytpl.data.Find((Cellbuycfg e) => { return e.vipLv == viplv; });
        return cbcfg;
    }

    /// <summary>
    /// Linear search of the goods table by id; null when absent, and callers here that read a field
    /// of the result need a known id.
    /// </summary>
    public Goodscfg GetGoodsCfg(long itemid)
    {
        Goodscfg gcfg = _gtpl.data.Find((Goodscfg e) => { return e.id == itemid; });
        return gcfg;
    }

    /// <summary>
    /// First row of the goods table; an empty table throws.
    /// </summary>
    public Goodscfg DefaultCfg()
    {
        return _gtpl.data[0];
    }

    /// <summary>
    /// Row matching both career and strengthen level; null when none does.
    /// </summary>
    public Config.DataStrenSuit GetStrSuitCfg(int strlv, int career)
    {
        Config.DataStrenSuit dstcfg = _strsuittpl.data.Find((Config.DataStrenSuit e) => { return e.career == career && e.stren == strlv; });
        return dstcfg;
    }

    public List<Config.DataStrenSuit> GetStrSuitCfgList()
    {
        List<Config.DataStrenSuit> sucfg = _strsuittpl.data.FindAll((Config.DataStrenSuit e) => { return e.career == PlayerManager.me.career; });   // 根据职业获取强化套
        return sucfg;
    }

    /// <summary>
    /// 计算强化套装属性的描述文字
    /// </summary>
    /// <param name="career"></param>
    /// <param name="itemlist"></param>
    /// <returns></returns>
    public string CalStrSuitProperty(int career, List<InvGameItem> itemlist)
    {
        // Builds tagged text for every strengthen-suit tier of the career. The reached level comes
        // from CalMinStrLV; tiers at or below it get an extra colour tag, closed after their
        // attribute line, and the reached wording with 8; higher tiers show how many items reach
        // them. Example: lowest strengthen 5 over eight items marks tiers 3 and 5 reached, while
        // tier 7 shows the count at 7 or more.
        string response = "[818181]";
        List<Config.DataStrenSuit> sucfg = _strsuittpl.data.FindAll((Config.DataStrenSuit e) => { return e.career == career; });
        int lv = CalMinStrLV(itemlist);
        foreach (Config.DataStrenSuit suit in sucfg)
        {
            if (suit.stren <= lv)
            {
                response += "[ffa300]";
                response += OTManager.instance.GetOT("ROLE_STR_SUIT_LV", new string[] { suit.stren.ToString(), "8" }) + "\n";
            }
            else
            {
                int templv = CalReachLVEquip(suit.stren, itemlist);
                response += OTManager.instance.GetOT("ROLE_STR_SUIT_LV_NOT_REACH", new string[] { suit.stren.ToString(), templv.ToString() }) + "\n";
            }

            string temp = OTManager.instance.GetOT("ROLE_STR_SUIT_PROPERTY", new string[] { }) + suit.attr + "\n";

            response += temp;

            if (suit.stren <= lv)
            {
                response += "[-]";
            }
        }


        return response;
    }

    public string CalStrSuitColor(List<InvGameItem> itemlist)
    {
        // Sprite name QH_BT_ plus the suit colour plus 1, so colour 2 gives QH_BT_3; QH_BT_1 when
        // no row matches, which includes level 0.
        string response = "QH_BT_1";
        int lv = CalMinStrLV(itemlist);
        Config.DataStrenSuit suit = GetStrSuitCfg(lv, PlayerManager.me.career);
        if (suit != null)
        {
            response = "QH_BT_" + (suit.color + 1);
        }
        return response;
    }

    //统计强化等级达到指定等级的已穿装备数量
    public int CalStrCountByLv(int level)
    {
        // Worn strengthenable items whose strengthen level is at least level.
        int count = 0;
        foreach (InvGameItem item in equipList)
        {
            if (item.itemcfg.canStrengthen == 1 && item.miteminfo.strengthen >= level)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 装备需8件都强化才触发套装属性
    /// </summary>
    /// <param name="itemlist"></param>
    /// <returns></returns>

    public int CalMinStrLV(List<InvGameItem> itemlist)
    {
        // Lowest strengthen among strengthenable items, but 0 as soon as one of them sits at 0,
        // and 0 when fewer than 8 such items exist. Example: eight at 4, 5, 5, 6, 7, 7, 8, 9 give
        // 4; seven items give 0. The 100 start also turns all-100-or-more into 0.
        int min = 100;

        int count = 0;
        foreach (InvGameItem item in itemlist)
        {
            if (item.itemcfg.canStrengthen == 1)
            {
                if (item.miteminfo.strengthen == 0)
                {
                    return 0;
                }
                count++;
                if (item.miteminfo.strengthen < min)
                {
                    min = item.miteminfo.strengthen;
                }
            }
        }
        if (min == 100 || count < 8)
        {
            min = 0;
        }
        return min;
    }

    /// <summary>
    /// Counts every listed item at or above targetlv, strengthenable or not.
    /// </summary>
    private int CalReachLVEquip(int targetlv, List<InvGameItem> itemlist)
    {
        List<InvGameItem> substrenitemlist = itemlist.FindAll((InvGameItem e) => { return e.miteminfo.strengthen >= targetlv; });
        return substrenitemlist.Count;
    }

    /// <summary>
    /// Empty string for unknown ids instead of throwing.
    /// </summary>
    public string GetGoodsSpriteName(long itemid)
    {
        Config.Goodscfg gcfg = _gtpl.data.Find((Config.Goodscfg e) => { return e.id == itemid; });

        if (gcfg != null)
        {
            return GetGoodsSpriteName(gcfg);
        }
        else
        {
            return string.Empty;
        }
    }

    public string GetGoodsSpriteName(Config.Goodscfg cfg)
    {
        return cfg.icon;
    }

    /// <summary>
    /// Scales the upgrade table's exp by the ratio row for the gem's config level and colour, in
    /// percent. nextExp is the scaled exp of the next stone level and beforeExp that of the current
    /// one, 0 at level 0; both are 0 at MaxGemLV or above.
    /// </summary>
    public GemUpgradeRequipExp GetGemUpgradeExp(InvGameItem gem)
    {
        GemUpgradeRequipExp gURE = new GemUpgradeRequipExp();
        StoneUpdateRatioCfg susrcfg = _suprtpl.data.Find((StoneUpdateRatioCfg e) => {
            return e.lv == gem.itemcfg.level && e.color == gem.itemcfg.color;
        });

        if (gem.miteminfo.stone_lv < MaxGemLV)
        {
            StoneUpdateCfg susrupcfg = _suptpl.data.Find((StoneUpdateCfg e) => { return e.lv == gem.miteminfo.stone_lv + 1; });
            // The added 0.1 absorbs float error before truncation: exp 1000 with ratio 70 gives
            // about 699.99998, truncated to 699 without it and 700 with it.
            gURE.nextExp = (int)((susrupcfg.exp) * (susrcfg.ratio * 0.01f) + 0.1f);
            if (gem.miteminfo.stone_lv > 0)
            {
                StoneUpdateCfg susrbeforecfg = _suptpl.data.Find((StoneUpdateCfg e) => { return e.lv == gem.miteminfo.stone_lv; });
                gURE.beforeExp = (int)((susrbeforecfg.exp) * (susrcfg.ratio * 0.01f) + 0.1f);
            }
            else
            {
                gURE.beforeExp = 0;
            }
        }
        else
        {
            gURE.beforeExp = 0;
            gURE.nextExp = 0;
        }
        return gURE;
    }

    /// <summary>
    /// Pair of scaled exp thresholds returned by GetGemUpgradeExp.
    /// </summary>
    public class GemUpgradeRequipExp
    {
        public int beforeExp;
        public int nextExp;
    }

    /// <summary>
    /// Highest level from 1 to MaxGemLV whose scaled requirement exp reaches; each level is tested
    /// on its own and the last passing one wins. Example: thresholds 100, 300 and 600 with exp 350
    /// give 2; exp below 100 gives 0.
    /// </summary>
    public int GetExpectedGemLV(InvGameItem gem, int exp)
    {
        int result = 0;
        StoneUpdateRatioCfg susrcfg = _suprtpl.data.Find((StoneUpdateRatioCfg e) =>
        {
            return e.lv == gem.itemcfg.level && e.color == gem.itemcfg.color;
        });
        for (int i = 1; i <= MaxGemLV; i++)
        {
            StoneUpdateCfg susrupcfg = _suptpl.data.Find((StoneUpdateCfg e) => { return e.lv == i; });
            float r = susrcfg.ratio * 0.01f;
            int t = (int)(susrupcfg.exp * r);
            if (exp >= t)
            {
                result = i;
            }
        }
        return result;
    }

    /// <summary>
    /// 配置中最大的宝石等级
    /// </summary>
    /// <returns></returns>
    private int CalMaxGemLV()
    {
        // Largest lv in the upgrade table; 0 when the table is missing or empty.
        int lv = 0;
        if (_suptpl != null)
        {
            foreach (StoneUpdateCfg sucfg in _suptpl.data)
            {
                if (sucfg.lv > lv)
                {
                    lv = sucfg.lv;
                }
            }
        }
        return lv;
    }

    /// <summary>
    /// Goods rows sharing the item's suitId that fit the player's sex and career, 0 in either field
    /// meaning any; the item's own row is included when it fits.
    /// </summary>
    public List<Goodscfg> GetAllSuitCfg(InvGameItem item)
    {
        List<Goodscfg> suitids = new List<Goodscfg>();
        for (int i = 0; i < _gtpl.data.Count; i++)
        {
            if (_gtpl.data[i].suitId == item.itemcfg.suitId)
            {
                if (_gtpl.data[i].sex == PlayerManager.me.sex || _gtpl.data[i].sex == 0)
                {
                    if (_gtpl.data[i].career == PlayerManager.me.career || _gtpl.data[i].career == 0)
                    {
                        suitids.Add(_gtpl.data[i]);
                    }
                }
            }

        }

        return suitids;
    }

    /// <summary>
    /// First insurance row matching type and equipNo, with its no written to loc. With no match loc
    /// is 77 and null is returned; NewGetEquipInsureCfg runs the same search but returns only the
    /// number.
    /// </summary>
    public EquipInsureConfig GetEquipInsureCfg(int subtype, int id, out byte loc)
    {
        for (int i = 0; i < _equipinsuretpl.data.Count; i++)
        {
            if (_equipinsuretpl.data[i].type == subtype && _equipinsuretpl.data[i].equipNo == id)
            {
                loc = (byte)_equipinsuretpl.data[i].no;
                return _equipinsuretpl.data[i];
            }
        }
        loc = 77;
        return null;
    }

    /// <summary>
    /// First buy-back row matching level and equipType, or null.
    /// </summary>
    public EquipEquipRepurchaseConfig GetBuyBackCfg(int lv, int type)
    {
        for (int i = 0; i < _equipbuybacktpl.data.Count; i++)
        {
            if (_equipbuybacktpl.data[i].lv == lv && _equipbuybacktpl.data[i].equipType == type)
            {
                return _equipbuybacktpl.data[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the table's own list, so a caller that changes it changes the loaded config.
    /// </summary>
    public List<Lvextendcellcfg> GetLVExtendSlotCfg()
    {
        List<Lvextendcellcfg> LvADdCell = _lvectpl.data;
        return LvADdCell;
    }

    /// <summary>
    /// Rows whose playerLv is still above the player's level, that is cell grants not yet reached.
    /// </summary>
    public List<Lvextendcellcfg> GetUnExtendSlotCfg()
    {
        List<Lvextendcellcfg> UNAddCell = _lvectpl.data.FindAll((Lvextendcellcfg e) => { return e.playerLv > PlayerManager.me.lv; });
        return UNAddCell;
    }

    public SubTypeuiCfg GetSubtypeUICfg(int subtype)
    {
        return _subtypeuitpl.data.Find((SubTypeuiCfg e) => { return e.subtype == subtype; });
    }

    public CfgStoneSuit GetStoneSuitCfg(int id)
    {
        return _stonesuittpl.data.Find((CfgStoneSuit e) => { return e.suitId == id; });
    }

    public List<CfgEquipSuitData> GetEquipSuitCfg(int id)
    {
        return _equipsuittpl.data.FindAll((CfgEquipSuitData e) => { return e.suitId == id; });
    }

    /// <summary>
    /// 获取达到指定件数时生效的套装属性配置
    /// </summary>
    /// <param name="id"></param>
    /// <param name="act_num">件数</param>
    /// <returns></returns>
    public List<CfgEquipSuitData> GetSingleEquipSuitCfg(int id, int act_num)
    {
        return _equipsuittpl.data.FindAll((CfgEquipSuitData e) => { return e.suitId == id && e.num <= act_num; });
    }



    /// <summary>
    /// 尚未随等级开放的背包格子数
    /// </summary>
    /// <returns></returns>
    public int CalUnExtendSlotNum()
    {
        // Counts those rows, each adding one to CalFinalBackpackSize.
        return GetUnExtendSlotCfg().Count;
    }

    /// <summary>
    /// Current max_cell plus the pending rows: 60 cells with 3 rows above the player's level gives
    /// 63.
    /// </summary>
    public int CalFinalBackpackSize()
    {
        return backpackStorageSize + CalUnExtendSlotNum();
    }

    /// <summary>
    /// 比较装备和身上的装备，1标志比身上好，0标志一样，-1标志比身上差
    /// </summary>
    /// <param name="item">提示的装备</param>
    /// <returns>比较结果</returns>
    public int GreaterThanEquip(InvGameItem item)
    {
        // An item already worn, same unique id, compares as 0. Otherwise, against worn items of
        // its subtype: wearable twice with fewer than two worn gives 1; else 1 if it outscores any
        // of them, -1 if it scores below one and beats none, 0 when all tie. With nothing of that
        // subtype worn, CanEquipNum above 0 gives 1.
        int response = 0;

        if (item.miteminfo != null)
        {
            int index = equipList.FindIndex((InvGameItem e) =>
            {
                return e.miteminfo.id == item.miteminfo.id;
            });

            if (index != -1) //说明身上已经穿着了这个提示的装备了，就啥也不用比较，本身就是一样的东西
            {
                return 0;
            }
        }

        if (item != null)
        {
            List<InvGameItem> items = HasEquip(item);

            if (items.Count > 0)
            {
                if (item.CanEquipNum >= 2 && items.Count < 2)//可穿两件且身上还有空位
                {
                    response = 1; //肯定是比身上的好
                }
                else
                {
                    foreach (InvGameItem equip in items)
                    {
                        // Example: score 500 against worn items of 450 and 520 returns 1 at the
                        // first comparison, since any higher score is enough.
                        if (item.itemcfg.score > equip.itemcfg.score) //评分更高
                        {
                            response = 1; //比装备好
                            break;
                        }
                        else if (item.itemcfg.score < equip.itemcfg.score)//评分更低
                        {
                            response = -1;
                        }
                    }
                }
            }
            else //身上没有同部位装备
            {
                if (item.CanEquipNum > 0)
                {
                    response = 1;
                }
            }
        }

        return response;
    }

    /// <summary>
    /// 尝试使用道具，级别、职业、性别符合条件使用道具
    /// </summary>
    /// <param name="cfg">使用静态道具配置文件</param>
    /// <returns>尝试使用返回边类型</returns>
    public TRYUSE TryUseItem(Goodscfg cfg)
    {
        // Checks career, then sex, then level, and returns the first failure; 0 in career or sex
        // accepts any player.
        if (PlayerManager.me.career != cfg.career && cfg.career != 0)
        {
            return TRYUSE.WRONG_CAREER;
        }
        if (PlayerManager.me.sex != cfg.sex && cfg.sex != 0)
        {
            return TRYUSE.WRONG_SEX;
        }
        if (PlayerManager.me.lv < cfg.level)
        {
            return TRYUSE.WRONG_LEVEL;
        }            
        return TRYUSE.CAN_USE;
    }

    /// <summary>
    /// 判断当前物品是否可以使用
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public bool CanUse(Goodscfg cfg)
    {
        // Same three checks as TryUseItem folded into one bool.
        bool r = true;

        if (PlayerManager.me.lv < cfg.level)
        {
            r = false;
        }

        if (PlayerManager.me.career != cfg.career && cfg.career != 0)
        {
            r = false;
        }

        if (PlayerManager.me.sex != cfg.sex && cfg.sex != 0)
        {
            r = false;
        }

        return r;
    }

    /// <summary>
    /// 判断当前物品是否可以装备
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns>是否可以装备</returns>
    public bool CanEquip(Goodscfg cfg)
    {
        // Requires type 1, a matching or zero career and sex, and a subtype other than the exp
        // stone; the player's level is not part of this test.
        bool r = true;

        if (cfg.type != 1)
        {
            r = false;
        }
        if (PlayerManager.me.career != cfg.career && cfg.career != 0)
        {
            r = false;
        }

        if (PlayerManager.me.sex != cfg.sex && cfg.sex != 0)
        {
            r = false;
        }

        if (cfg.subtype == (int)EquipType.mat)
        {
            r = false;
        }

        return r;
    }

    /// <summary>
    /// True when fewer than num free cells remain: max 60, used 58 and num 3 leaves 2, so it counts
    /// as full.
    /// </summary>
    public bool isBackpackFullEx(int num = 1)
    {
        int currentnum = _backpackStorage.max_cell - _backpackStorage.use_cell;
        if (currentnum < num)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断当前物品能否用作同名或同Level的物品升级或融炼材料
    /// </summary>
    /// <param name="cfg"></param>
    /// <returns></returns>
    public bool CanUse_S(Goodscfg cfg)
    {
        // Career and sex only; level is not checked.
        bool r = true;

        if (PlayerManager.me.career != cfg.career && cfg.career != 0)
        {
            r = false;
        }

        if (PlayerManager.me.sex != cfg.sex && cfg.sex != 0)
        {
            r = false;
        }

        return r;
    }

    /// <summary>
    /// 判断背包是否已满
    /// </summary>
    /// <returns></returns>
    public bool isBackpackFull()
    {
        // Compares the used-to-max ratio with exactly 1, so it is true only when use_cell equals
        // max_cell. A use_cell above max_cell gives false, and max_cell 0 gives NaN or infinity,
        // also false.
        float currentCell = _backpackStorage.use_cell;
        float maxCell = _backpackStorage.max_cell;
        float delta = (currentCell / maxCell);
        if (delta == 1f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same ratio test for the gem store.
    /// </summary>
    public bool isGemStorageFull()
    {
        float currentCell = _gemStorage.use_cell;
        float maxCell = _gemStorage.max_cell;
        float delta = (currentCell / maxCell);
        if (delta == 1f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same ratio test for the warehouse.
    /// </summary>
    public bool isWarehouseFull()
    {
        float currentCell = _warehouseStorage.use_cell;
        float maxCell = _warehouseStorage.max_cell;
        float delta = (currentCell / maxCell);
        if (delta == 1f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Free backpack cells; negative when use_cell exceeds max_cell.
    /// </summary>
    public int CheckBackpackCapacity()
    {
        int currentCell = _backpackStorage.max_cell - _backpackStorage.use_cell;
        return currentCell;
    }

    /// <summary>
    /// True as soon as one worn item is strengthenable, below strengthen 10, has remain_strengthen
    /// left, and the backpack holds enough of the first stone in the next level's cost times the
    /// subtype ratio. Example: next level costs 4 stones with ratio 3, so 12 are needed.
    /// </summary>
    public bool HasEquipCanStrengthen()
    {
        bool hascanstrengthen = false;
        foreach (InvGameItem item in equipList)
        {
            if (item.itemcfg.type == 1 && item.itemcfg.canStrengthen == 1 && item.miteminfo.strengthen < 10 && item.miteminfo.remain_strengthen > 0)//已装备物品并且可以强化并且当前强化等级小于10
            {
                Config.Strengthen checkStrengthen = ManagerTemplate<CraftManager>.instance.GetStrengthenConfig(item.miteminfo.strengthen + 1);
                Config.StrengthenRatio checkstrengthenRatioConfig = ManagerTemplate<CraftManager>.instance.GetStrengthenRatioConfig(item.itemcfg.subtype);
                if (checkStrengthen != null && checkstrengthenRatioConfig != null && checkStrengthen.stone.Count > 0)
                {
                    Config.GoodsList checkGoods = checkStrengthen.stone[0];
                    int curNum = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(checkGoods.goodsId);
                    int needNum = checkGoods.num * checkstrengthenRatioConfig.ratio;
                    if (curNum >= needNum)
                    {
                        return true;
                    }

                }
            }
        }
        return hascanstrengthen;
    }

    /// <summary>
    /// The same test as HasEquipCanStrengthen applied to one given item.
    /// </summary>
    public bool HasEquipSlotCanStrengthen(InvGameItem equip)
    {
        bool hascanstrengthen = false;
        if (equip.itemcfg.type == 1 && equip.itemcfg.canStrengthen == 1 && equip.miteminfo.strengthen < 10 && equip.miteminfo.remain_strengthen > 0)//已装备物品并且可以强化并且当前强化等级小于10
        {
            Config.Strengthen checkStrengthen = ManagerTemplate<CraftManager>.instance.GetStrengthenConfig(equip.miteminfo.strengthen + 1);
            Config.StrengthenRatio checkstrengthenRatioConfig = ManagerTemplate<CraftManager>.instance.GetStrengthenRatioConfig(equip.itemcfg.subtype);
            if (checkStrengthen != null && checkstrengthenRatioConfig != null && checkStrengthen.stone.Count > 0)
            {
                Config.GoodsList checkGoods = checkStrengthen.stone[0];
                int curNum = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(checkGoods.goodsId);
                int needNum = checkGoods.num * checkstrengthenRatioConfig.ratio;
                if (curNum >= needNum)
                {
                    return true;
                }

            }
        }
        return hascanstrengthen;
    }



    /// <summary>
    /// Maps sex and career to a fixed id string; sex 0 and 1 share one branch, careers 200 and 300
    /// share a value within each branch, and an unlisted career gives an empty string.
    /// </summary>
    internal string getNewerClothesID(int career, int sex)
    {
        if (sex == 1 || sex == 0)
        {
            if (career == 100)
            {
                return "99999";
            }
            else if (career == 200)
            {
                return "99998";
            }
            else if (career == 300)
            {
                return "99998";
            }
        }
        else
        {
            if (career == 100)
            {
                return "99997";
            }
            else if (career == 200)
            {
                return "99996";
            }
            else if (career == 300)
            {
                return "99996";
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Sprite name for a currency key; unknown keys give "none".
    /// </summary>
    public string CalMoneySpName(string moneytype)
    {
        string response = "none";

        switch (moneytype)
        {
            case "coin":
                response = "GG_BT_01";
                break;
            case "bind_coin":
                response = "GG_BT_04";
                break;
            case "gold":
                response = "GG_BT_02";
                break;
            case "bind_gold":
                response = "GG_BT_03";
                break;

        }
        return response;
    }

    /// <summary>
    /// Hex colour code without brackets for colour grades 1 to 4, and ffffff for any other grade.
    /// </summary>
    public string GetColorCode(Goodscfg cfg)
    {
        switch (cfg.color)
        {
            case 2:
                return "0096ff";
            case 1:
                return "00ff00";
            case 4:
                return "ffd130";
            case 3:
                return "ff00ff";
            default:
                return "ffffff";
        }
    }


    /// <summary>
    /// The same codes as GetColorCode, wrapped in square brackets for use as colour tags.
    /// </summary>
    public string GetColorRandomProperty(int col)
    {
        switch (col)
        {
            case 2:
                return "[0096ff]";
            case 1:
                return "[00ff00]";
            case 4:
                return "[ffd130]";
            case 3:
                return "[ff00ff]";
            default:
                return "[ffffff]";
        }
    }

    /// <summary>
    /// Goods config id for a currency key; 0 for unknown keys.
    /// </summary>
    public long GetCurrencyCfgID(string currencyType)
    {
        long cfgid = 0;

        switch (currencyType)
        {
            case "coin":
                cfgid = 299990;
                break;
            case "bind_coin":
                cfgid = 299991;
                break;
            case "gold":
                cfgid = 299992;
                break;
            case "bind_gold":
                cfgid = 299993;
                break;
        }

        return cfgid;
    }

    /// <summary>
    /// One display line: key is label text, or "nothing" for an entry to drop; value is the
    /// formatted text; valuearray holds the raw one or two numbers used when lists are combined.
    /// </summary>
    public class ItemProperty
    {
        public string key;
        public string value;
        public long[] valuearray;
    }

    /// <summary>
    /// Names come from the IntPropertyUpdateType enum. A min name is paired with its max partner
    /// from the same list into a range with two numbers; max names, already shown with their min
    /// partner, and luckly_value are marked "nothing"; others get a p_ label and one number.
    /// Example: min_attack 10 and max_attack 20 give one entry labelled from p_attack with 10 and
    /// 20. The max partner must be in the list.
    /// </summary>
    private ItemProperty FormatServerItemProperty(GoodsPropertyList p, List<GoodsPropertyList> plist, string propertyName)
    {
        ItemProperty itemData = new ItemProperty();

        string tempname = propertyName;

        string ot_key = propertyName;
        if (propertyName.IndexOf("min") != -1)
        {
            tempname = tempname.Replace("min", "max");
            PlayerProperty.IntPropertyUpdateType matchtype = (PlayerProperty.IntPropertyUpdateType)System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType), tempname);
            itemData.key = OTManager.instance.GetOT(ot_key.Replace("min", "p"), new string[] { });
            long min = p.value;
            long max = plist.Find((GoodsPropertyList e) => { return e.key == (byte)matchtype; }).value;
            itemData.value = OTManager.instance.GetOT("property_format1", new string[] { min.ToString(), max.ToString() });
            itemData.valuearray = new long[] { min, max };
        }
        else if (propertyName.IndexOf("max") != -1 || propertyName.IndexOf("luckly_value") != -1)
        {
            itemData.key = "nothing";
        }
        else
        {
            ot_key = ot_key.Insert(0, "p_");
            itemData.key = OTManager.instance.GetOT(ot_key, new string[] { });
            long num = p.value;
            itemData.value = num.ToString();
            itemData.valuearray = new long[] { num };
        }
        return itemData;
    }

    /// <summary>
    /// Same rules for random properties, adding % to values whose type is 1.
    /// </summary>
    private ItemProperty FormatServerRandomItemProperty(RandPropertyList p, List<RandPropertyList> plist, string propertyName)
    {
        ItemProperty itemData = new ItemProperty();

        string tempname = propertyName;

        string ot_key = propertyName;
        if (propertyName.IndexOf("min") != -1)
        {
            tempname = tempname.Replace("min", "max");
            PlayerProperty.IntPropertyUpdateType matchtype = (PlayerProperty.IntPropertyUpdateType)System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType), tempname);
            itemData.key = OTManager.instance.GetOT(ot_key.Replace("min", "p"), new string[] { });
            long min = p.value;
            long max = plist.Find((RandPropertyList e) => { return e.key == (byte)matchtype; }).value;
            itemData.value = OTManager.instance.GetOT("property_format1", new string[] { min.ToString(), max.ToString() });
            if (p.type == 1)
            {
                itemData.value += "%";
            }
            itemData.valuearray = new long[] { min, max };
        }
        else if (propertyName.IndexOf("max") != -1 || propertyName.IndexOf("luckly_value") != -1)
        {
            itemData.key = "nothing";
        }
        else
        {
            ot_key = ot_key.Insert(0, "p_");
            itemData.key = OTManager.instance.GetOT(ot_key, new string[] { });
            long num = p.value;
            itemData.value = num.ToString();
            if (p.type == 1)
            {
                itemData.value += "%";
            }
            itemData.valuearray = new long[] { num };
        }
        return itemData;
    }

    //随机属性单条格式化，带品质颜色
    private ItemProperty FormatServerRandomItemProperty_Single(RandPropertyList p, List<RandPropertyList> plist, string propertyName, InvGameItem item)
    {
        // Never pairs or drops: each property gets a p_ label after a closing tag and the colour
        // tag for its is_best grade, and type 1 adds %, so min and max random properties show as
        // separate lines.
        ItemProperty itemData = new ItemProperty();

        string ot_key = propertyName;
        ot_key = ot_key.Insert(0, "p_");

        itemData.key = "";
        itemData.key = itemData.key + "[-]" + GetColorRandomProperty(p.is_best);

        itemData.key += OTManager.instance.GetOT(ot_key, new string[] { });
        long num = p.value;
        itemData.value = num.ToString();
        if (p.type == 1)
        {
            itemData.value += "%";
        }
        itemData.valuearray = new long[] { num };

        return itemData;
    }

    /// <summary>
    /// Config-table variant: names are the table's propertyType strings, the max partner is found
    /// by string match, and luckly_value gets no special case.
    /// </summary>
    private ItemProperty FormatLocalItemProperty(Config.PropertyList p, List<Config.PropertyList> plist, string propertyName)
    {
        ItemProperty itemData = new ItemProperty();

        string tempname = propertyName;

        string ot_key = propertyName;
        if (propertyName.IndexOf("min") != -1)
        {
            tempname = tempname.Replace("min", "max");
            itemData.key = OTManager.instance.GetOT(ot_key.Replace("min", "p"), new string[] { });
            long min = p.propertyValue;
            long max = plist.Find((Config.PropertyList e) => { return e.propertyType == tempname; }).propertyValue;
            itemData.value = OTManager.instance.GetOT("property_format1", new string[] { min.ToString(), max.ToString() });
            itemData.valuearray = new long[] { min, max };
        }
        else if (propertyName.IndexOf("max") != -1)
        {
            itemData.key = "nothing";
        }
        else
        {
            ot_key = ot_key.Insert(0, "p_");
            itemData.key = OTManager.instance.GetOT(ot_key, new string[] { });
            long num = p.propertyValue;
            itemData.value = num.ToString();
            itemData.valuearray = new long[] { num };
        }
        return itemData;
    }

    /// <summary>
    /// Formats each entry and drops the "nothing" ones, so a min and max pair yields one line.
    /// </summary>
    public List<ItemProperty> FormatItemProperty(List<GoodsPropertyList> plist)
    {
        List<ItemProperty> iplist = new List<ItemProperty>();
        ItemProperty ip = new ItemProperty();
        foreach (GoodsPropertyList i in plist)
        {
            PlayerProperty.IntPropertyUpdateType _key = (PlayerProperty.IntPropertyUpdateType)i.key;
            string _propertyname = _key.ToString();
            ip = FormatServerItemProperty(i, plist, _propertyname);
            if (ip.key != "nothing")
            {
                iplist.Add(ip);
            }
        }

        return iplist;
    }

    /// <summary>
    /// Uses the single-line formatter, so each random property gives its own coloured line and none
    /// is dropped.
    /// </summary>
    public List<ItemProperty> FormatItemRandomProperty(List<RandPropertyList> plist, InvGameItem item)
    {
        List<ItemProperty> iplist = new List<ItemProperty>();
        ItemProperty ip = new ItemProperty();
        foreach (RandPropertyList i in plist)
        {
            PlayerProperty.IntPropertyUpdateType _key = (PlayerProperty.IntPropertyUpdateType)i.key;
            string _propertyname = _key.ToString();

            ip = FormatServerRandomItemProperty_Single(i, plist, _propertyname, item);
            if (ip.key != "nothing")
            {
                iplist.Add(ip);
            }
        }
        return iplist;
    }

    //格式化本地配置的物品属性
    public List<ItemProperty> FormatItemProperty(List<Config.PropertyList> plist)
    {
        // Config-list overload with the same "nothing" filtering.
        List<ItemProperty> iplist = new List<ItemProperty>();
        ItemProperty ip = new ItemProperty();
        foreach (Config.PropertyList i in plist)
        {
            ip = FormatLocalItemProperty(i, plist, i.propertyType);
            if (ip.key != "nothing")
            {
                iplist.Add(ip);
            }
        }

        return iplist;
    }

    //只展示与主角职业相关的属性
    public List<ItemProperty> FormatItemPropertyStone(List<Config.PropertyList> plist)
    {
        // Like the config overload, but skips attack properties that isCanAdd rejects for the
        // player's career.
        List<ItemProperty> iplist = new List<ItemProperty>();
        ItemProperty ip = new ItemProperty();
        foreach (Config.PropertyList i in plist)
        {
            if (isCanAdd(i.propertyType))
            {
                ip = FormatLocalItemProperty(i, plist, i.propertyType);
                if (ip.key != "nothing")
                {
                    iplist.Add(ip);
                }
            }
        }

        return iplist;
    }

    /// <summary>
    /// Formats the base and added lists separately, then merges by label: a label in both gets the
    /// added value appended in a colour tag inside +( ), and a label only in the added list is
    /// appended with its value tagged. Example: base attack 10-20 with added attack 2-4 becomes one
    /// line, the base range followed by +(2-4).
    /// </summary>
    public List<ItemProperty> FormatMountEquipProperty(List<Config.PropertyList> baseplist, List<Config.PropertyList> addplist)
    {
        List<ItemProperty> iplist = new List<ItemProperty>();

        ItemProperty ip = new ItemProperty();

        foreach (Config.PropertyList i in baseplist)
        {
           
            ip = FormatLocalItemProperty(i, baseplist, i.propertyType);
            if (ip.key != "nothing")
            {
                iplist.Add(ip);
            }
        }

        List<ItemProperty> iplist1 = new List<ItemProperty>();
        ItemProperty ip1 = new ItemProperty();
        foreach (Config.PropertyList i in addplist)
        {

            ip1 = FormatLocalItemProperty(i, addplist, i.propertyType);
            if (ip1.key != "nothing")
            {
                iplist1.Add(ip1);
            }
        }

        // Matching is on the finished label text, so both lists have to produce identical labels
        // for a merge.
        foreach (ItemProperty sunny in iplist1)
        {
            int index = iplist.FindIndex((ItemProperty e) =>
            {
                return e.key == sunny.key;
            });

            if (index != -1)
            {
                iplist[index].value = iplist[index].value + "[00ff00]+(" + sunny.value + ")[-]";
            }
            else
            {
                sunny.value = "[00ff00]" + sunny.value + "[-]";
                iplist.Add(sunny);
            }
        }

        return iplist;
    }

    /// <summary>
    /// 镶嵌宝石属性
    /// </summary>
    /// <param name="baseplist">宝石基础属性</param>
    /// <param name="addplist">附加属性</param>
    /// <param name="needCombine">是否合并</param>
    /// <returns></returns>
    public List<ItemProperty> FormatGemProperty(List<Config.PropertyList> baseplist, List<GoodsPropertyList> addplist, bool needCombine)
    {
        // Without needCombine only the base list is formatted. With it, the result follows the
        // added list: each added line's numbers are summed with the base line of the same label,
        // added 5 and base 12 giving 17. Base lines without an added partner are left out, and
        // each added label must exist in the base list.
        if (!needCombine)
        {
            return FormatItemProperty(baseplist);
        }
        List<ItemProperty> gemlist = FormatItemProperty(baseplist);  // 获取宝石基础属性的列表

        List<ItemProperty> addlist = FormatItemProperty(addplist);  // 转化附加属性成ItemProperty

        List<ItemProperty> finallist = new List<ItemProperty>();
        foreach (ItemProperty ip in addlist)
        {
            ItemProperty newip = new ItemProperty();

            if (ip.valuearray.Length == 2)
            {
                newip.key = ip.key;
                ItemProperty gemdata = gemlist.Find((ItemProperty e) => { return e.key == ip.key; });
                long newMin = ip.valuearray[0] + gemdata.valuearray[0];
                long newMax = ip.valuearray[1] + gemdata.valuearray[1];
                newip.value = OTManager.instance.GetOT("property_format1", new string[] { newMin.ToString(), newMax.ToString() });
            }

            else if (ip.valuearray.Length == 1)
            {
                newip.key = ip.key;
                ItemProperty gemdata = gemlist.Find((ItemProperty e) => { return e.key == ip.key; });
                long newValue = ip.valuearray[0] + gemdata.valuearray[0];
                newip.value = newValue.ToString();
            }

            finallist.Add(newip);

        }

        return finallist;
    }

    /// <summary>
    /// The result follows the base list: each label is wrapped in a colour tag, and when the
    /// strengthen list has the same label after Trim its numbers are appended as +(n) or
    /// +(min-max). Labels found only in the added list are dropped.
    /// </summary>
    public List<ItemProperty> FormatEquipProperty_sunny(List<Config.PropertyList> baseplist, List<GoodsPropertyList> addplist, bool needCombine)
    {
        if (!needCombine)
        {
            return FormatItemProperty(baseplist);
        }
        List<ItemProperty> baselist = FormatItemProperty(baseplist);  // 获取基础属性的列表

        List<ItemProperty> addlist = FormatItemProperty(addplist);  // 转化装备强化的属性成ItemProperty
        List<ItemProperty> finallist = new List<ItemProperty>();

        foreach (ItemProperty ip in baselist)
        {
            ItemProperty newip = new ItemProperty();

            if (ip.valuearray.Length == 2)
            {
                newip.key = "[c0b1a3]" + ip.key + "[-]";
                ItemProperty gemdata = addlist.Find((ItemProperty e) => { return e.key.Trim() == ip.key.Trim(); });
                long minValue = ip.valuearray[0];
                long maxValue = ip.valuearray[1];
                newip.value = OTManager.instance.GetOT("property_format1", new string[] { minValue.ToString(), maxValue.ToString() });
                if (gemdata != null)
                {
                    newip.value += "[00ff00] +(" + gemdata.valuearray[0].ToString() + "-" + gemdata.valuearray[1].ToString() + ")[-]";
                }
            }

            else if (ip.valuearray.Length == 1)
            {
                newip.key = "[c0b1a3]" + ip.key + "[-]";
                ItemProperty gemdata = addlist.Find((ItemProperty e) => { return e.key.Trim() == ip.key.Trim(); });
                long Value = ip.valuearray[0];
                newip.value = Value.ToString();
                if (gemdata != null)
                {
                    newip.value += "[00ff00] +(" + gemdata.valuearray[0].ToString() + ")[-]";
                }
            }

            finallist.Add(newip);

        }

        return finallist;
    }

    /// <summary>
    /// 格式化强化前后的属性差值
    /// </summary>
    /// <param name="baseplist"></param>
    /// <param name="complist"></param>
    /// <returns>强化后的数据</returns>
    public string FormatEquipCombineProperty_sunny(List<GoodsPropertyList> baseplist, List<GoodsPropertyList> complist)
    {
        // Lists per-property differences between two raw lists, one line each: label, two spaces,
        // signed number. A key in both shows base minus comp, with + and a colour tag when
        // positive, another tag when negative, no line at 0; a base-only key shows its full value.
        // Keys only in complist follow as negatives. Example: base 120 against comp 100 gives +20;
        // comp-only 30 gives -30.
        string response = string.Empty;
        List<GoodsPropertyList> ipbaselist = new List<GoodsPropertyList>();
        List<GoodsPropertyList> combineIp = new List<GoodsPropertyList>();
        for (int i = 0; i < baseplist.Count; i++)
        {
            GoodsPropertyList tempPropertyInfo = new GoodsPropertyList();
            tempPropertyInfo.key = baseplist[i].key;
            tempPropertyInfo.value = baseplist[i].value;
            ipbaselist.Add(tempPropertyInfo);
        }
        for (int i = 0; i < complist.Count; i++)
        {
            GoodsPropertyList tempPropertyInfo = new GoodsPropertyList();
            tempPropertyInfo.key = complist[i].key;
            tempPropertyInfo.value = complist[i].value;
            combineIp.Add(tempPropertyInfo);
        }
        List<int> index = new List<int>();
        for (int i = 0; i < ipbaselist.Count; i++)
        {
            int location = combineIp.FindIndex((GoodsPropertyList e) =>
            {
                return e.key == ipbaselist[i].key;
            });
            string color = "[00ff00]+";
            long num = 0;
            if (location != -1)
            {
                num = ipbaselist[i].value - combineIp[location].value;
                if (num < 0)
                {
                    color = "[ff0000]";
                }
                index.Add(location);
            }
            else
            {
                num = ipbaselist[i].value;
            }

            if (num != 0)
            {
                string _pkey = ((PlayerProperty.IntPropertyUpdateType)(ipbaselist[i].key)).ToString();
                _pkey = _pkey.Insert(0, "p_");
                response += OTManager.instance.GetOT(_pkey, new string[] { }) + "  " + color + num + "[-]" + "\n";
            }
        }
        // index holds the complist positions already matched; this second pass only runs when some
        // comp entry was left unmatched.
        if (combineIp.Count > index.Count)
        {
            for (int i = 0; i < combineIp.Count; i++)
            {
                int indexC = index.FindIndex((int e) => {
                    return e == i;
                });
                if (indexC == -1)
                {
                    string _pkey = ((PlayerProperty.IntPropertyUpdateType)(combineIp[i].key)).ToString();
                    _pkey = _pkey.Insert(0, "p_");
                    response += OTManager.instance.GetOT(_pkey, new string[] { }) + "  " + "[ff0000]" + "-" + combineIp[i].value + "[-]" + "\n";
                }
            }
        }
        return response;
    }

    /// <summary>
    /// 判断属性是否与当前职业相符
    /// </summary>
    /// <param name="keyName"></param>
    /// <returns></returns>
    public bool isCanAdd(string keyName)
    {
        // Career 100 drops magic and taoist attack names, 200 drops plain and taoist attack, 300
        // drops plain and magic attack; every other name, and every name for other careers,
        // passes.
        if (PlayerManager.me.career == 100)//战士
        {
            if (keyName == "max_magic_attack" || keyName == "min_magic_attack")
            {
                return false;
            }
            if (keyName == "max_taoist_attack" || keyName == "min_taoist_attack")
            {
                return false;
            }
        }
        else if (PlayerManager.me.career == 200)
        {
            if (keyName == "max_attack" || keyName == "min_attack")
            {
                return false;
            }
            if (keyName == "max_taoist_attack" || keyName == "min_taoist_attack")
            {
                return false;
            }
        }
        else if (PlayerManager.me.career == 300)
        {
            if (keyName == "max_attack" || keyName == "min_attack")
            {
                return false;
            }
            if (keyName == "max_magic_attack" || keyName == "min_magic_attack")
            {
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// 以byte为参数判断，
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool isCanAdd(byte key)
    {
        // Same rule by enum key: 28 and 29 are rejected for careers 200 and 300, 30 and 31 for 100
        // and 300, 32 and 33 for 100 and 200.
        if (PlayerManager.me.career == 100)//战士
        {
            if (key == 30 || key == 31)
            {
                return false;
            }
            if (key == 32 || key == 33)
            {
                return false;
            }
        }
        else if (PlayerManager.me.career == 200)
        {
            if (key == 28 || key == 29)
            {
                return false;
            }
            if (key == 32 || key == 33)
            {
                return false;
            }
        }
        else if (PlayerManager.me.career == 300)
        {
            if (key == 28 || key == 29)
            {
                return false;
            }
            if (key == 30 || key == 31)
            {
                return false;
            }

        }
        return true;

    }
    /// <summary>
    /// 装备相关的计算战力算法
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public float CalEquipServerPower(InvGameItem item, bool isActive = false)
    {
        // Sums power from the base config properties, stone-level growth on them, random
        // properties, mount-gear extras when isActive, and the server property list. Each value is
        // weighted by the percent that GetPowerCfg returns for its max name. Min names are renamed
        // to max and both halves count half, so a pair scores as its average: min 30 and max 50
        // with weight 200 add 15*2 + 25*2 = 80.
        float answer = 0;

        List<Config.PropertyList> addlist = item.itemcfg.equipAttr.addProperty;// 装备基础属性列表
        List<StoneProperty> stonelist = new List<StoneProperty>();
        List<NetProtocol.RandPropertyList> randomlist = new List<NetProtocol.RandPropertyList>();

        StoneUpdateCfg stonecfg = new StoneUpdateCfg();

        // Growth row for the current stone level, looked up only when stone_lv is above 0.
        if (item.miteminfo != null && item.miteminfo.stone_lv > 0)
        {
            stonecfg = _suptpl.data.Find((StoneUpdateCfg e) => { return e.lv == item.miteminfo.stone_lv; });
        }

        foreach (Config.PropertyList add in addlist)
        {
            //装备基础属性值 不会变化
            string propertytype = add.propertyType;
            if (propertytype.IndexOf("min") != -1)
            {
                propertytype = propertytype.Replace("min", "max");
            }

            Powercfg powercfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(propertytype);
            if (powercfg != null)
            {
                //非职业相关属性或者是职业装备
                if (isCanAdd(propertytype) || (item.itemcfg.career != 0 && item.itemcfg.type != 11))
                {
                    if (propertytype.IndexOf("max") != -1)
                    {
                        //具体某条属性的战力
                        answer += add.propertyValue * 0.5f * powercfg.propertyvalue * 0.01f;
                    }
                    else
                    {
                        answer += add.propertyValue * powercfg.propertyvalue * 0.01f;
                    }

                }
            }

            // Growth adds extra percent of each base value, so extra 20 on a base of 100 adds 20,
            // scored later under the same weights.
            if (item.miteminfo != null && item.miteminfo.stone_lv > 0 && stonecfg != null && stonecfg.extra > 0)
            {
                StoneProperty currd = new StoneProperty();
                currd.key = add.propertyType;
                currd.value = add.propertyValue * (stonecfg.extra / 100.0f);
                stonelist.Add(currd);
            }
        }

        //计算随机属性
        if (item.miteminfo != null && item.miteminfo.rand_property_list != null)
        {
            // 根据随机属性的类型不同，对其数值进行处理
            foreach (RandPropertyList rp in item.miteminfo.rand_property_list)
            {
                RandPropertyList temp = new RandPropertyList();
                temp.type = rp.type;
                temp.key = rp.key;
                // Type 1 values are percents of the base property with the same enum name: 15 on a
                // base of 200 gives 30. Type 2 is a flat value; other types leave value unset.
                if (rp.type == 1) //百分比
                {
                    for (int i = 0; i < addlist.Count; i++)
                    {
                        if (addlist[i].propertyType == ((PlayerProperty.IntPropertyUpdateType)rp.key).ToString())
                        {
                            temp.value = (long)((rp.value / 100.0) * addlist[i].propertyValue);  //把一个百分数转换成有效数
                            break;
                        }
                    }
                }
                else if (rp.type == 2)//数值 
                {
                    temp.value = rp.value;
                }
                randomlist.Add(temp);
            }

            foreach (RandPropertyList rp in randomlist)
            {
                string propertytype = ((PlayerProperty.IntPropertyUpdateType)rp.key).ToString();
                if (propertytype.IndexOf("min") != -1)
                {
                    propertytype = propertytype.Replace("min", "max");
                }

                Powercfg powercfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(propertytype);
                // Random properties pass only through isCanAdd, without the career-equipment
                // exception the base properties get.
                if (powercfg != null && isCanAdd(propertytype))
                {
                    if (propertytype.IndexOf("max") != -1)
                    {
                        answer += rp.value * 0.5f * powercfg.propertyvalue * 0.01f;
                    }
                    else
                    {
                        answer += rp.value * powercfg.propertyvalue * 0.01f;
                    }

                }
            }
        
            
            if (stonelist != null && item.miteminfo.stone_lv > 0)  //此处是基础属性的成长属性
            {
                if (item.miteminfo != null)
                {
                    foreach (StoneProperty sp in stonelist)
                    {
                        string propertytype = sp.key;
                        // The wuqi_ prefix is stripped before the lookup, so growth on such
                        // properties uses the weight of the plain property name.
                        if (propertytype.IndexOf("wuqi") != -1)
                        {
                            propertytype = propertytype.Replace("wuqi_", string.Empty);
                        }
                        if (propertytype.IndexOf("min") != -1)
                        {
                            propertytype = propertytype.Replace("min", "max");
                        }
                        Powercfg powercfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(propertytype);
                        if (powercfg != null)
                        {
                            if (isCanAdd(propertytype) || (item.itemcfg.career != 0 && item.itemcfg.type != 11))
                            {
                                if (propertytype.IndexOf("max") != -1)
                                {
                                    answer += sp.value * 0.5f * powercfg.propertyvalue * 0.01f;
                                }
                                else
                                {
                                    answer += sp.value * powercfg.propertyvalue * 0.01f;
                                }
                            }

                        }
                    }
                }
                // Scoring then continues with the mount-gear bonus and server property list
                // below.
            }
        }
        // Mount-gear extras count only when isActive; their career exception does not include the
        // type 11 condition.
        if (item.itemcfg.type == (int)ITEM_TYPE.ITEM_MOUNTEQUIP) //兽魂装备
        {
            if (isActive)
            {
                MountEquipExtraAttrs mountAttAdd = ManagerTemplate<MountManager>.instance.GetMountEquipAddCfg(item.itemcfg.id);

                if (mountAttAdd != null)
                {
                    foreach (Config.PropertyList mountequipaddlist in mountAttAdd.attrs.add)
                    {
                        string propertytype = mountequipaddlist.propertyType;
                        if (propertytype.IndexOf("min") != -1)
                        {
                            propertytype = propertytype.Replace("min", "max");
                        }

                        Powercfg powercfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(propertytype);

                        if (powercfg != null)
                        {
                            if (isCanAdd(propertytype) || item.itemcfg.career != 0)
                            {
                                if (propertytype.IndexOf("max") != -1)
                                {
                                    //具体某条属性的战力
                                    answer += mountequipaddlist.propertyValue * 0.5f * powercfg.propertyvalue * 0.01f;
                                }
                                else
                                {
                                    answer += mountequipaddlist.propertyValue * powercfg.propertyvalue * 0.01f;
                                }
                            }
                        }
                    }
                }
            }
        }
        // The server property list is scored with the same rules as the base list, after stripping
        // wuqi_ and renaming min to max.
        if(item.miteminfo != null)
        {
            List<GoodsPropertyList> propertyList = new List<GoodsPropertyList>(item.miteminfo.property_list);

            foreach (GoodsPropertyList ip in propertyList)
            {
                PlayerProperty.IntPropertyUpdateType _pkey = (PlayerProperty.IntPropertyUpdateType)ip.key;
                string _propertyname = _pkey.ToString();
                if (_propertyname.IndexOf("wuqi") != -1)
                {
                    _propertyname = _propertyname.Replace("wuqi_", string.Empty);
                }

                if (_propertyname.IndexOf("min") != -1)
                {
                    _propertyname = _propertyname.Replace("min", "max");
                }

                Powercfg powercfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(_propertyname);

                if (powercfg != null)
                {
                    //非职业相关属性或者是职业装备
                    if (isCanAdd(_propertyname) || (item.itemcfg.career != 0 && item.itemcfg.type != 11))
                    {
                        if (_propertyname.IndexOf("max") != -1)
                        {
                            //具体某条属性的战力
                            answer += ip.value * 0.5f * powercfg.propertyvalue * 0.01f;
                        }
                        else
                        {
                            answer += ip.value * powercfg.propertyvalue * 0.01f;
                        }

                    }
                }
            }
        }
        return answer;
    }

    /// <summary>
    /// The IsValidGoods family checks career and sex only, never level. Only the int overload
    /// taking a PlayerAllInfo guards against an unknown id; the ByCareer and BySex int overloads
    /// pass the lookup result on unchecked.
    /// </summary>
    public bool IsValidGoods(int goodsID)
    {
        return IsValidGoods(goodsID, PlayerManager.me);
    }

    public bool IsValidGoods(Goodscfg cfg)
    {
        return IsValidGoods(cfg, PlayerManager.me);
    }

    public bool IsValidGoods(Goodscfg cfg, PlayerAllInfo info)
    {
        return IsValidGoodsByCareer(cfg, info) && IsValidGoodsBySex(cfg, info);
    }

    public bool IsValidGoods(int goodsID, PlayerAllInfo info)
    {
        Goodscfg cfg = GetGoodsCfg(goodsID);
        if (cfg == null)
        {
            Debug.LogError("not found googs cfg with id: " + goodsID);
            return false;
        }
        return IsValidGoods(cfg, info);
    }

    public bool IsValidGoodsByCareer(int goodsID, PlayerAllInfo info)
    {
        Goodscfg cfg = GetGoodsCfg(goodsID);
        return IsValidGoodsByCareer(cfg, info);
    }

    public bool IsValidGoodsByCareer(Goodscfg cfg, PlayerAllInfo info)
    {
        // 0 means any career.
        return cfg.career == 0 || cfg.career == info.career;
    }

    public bool IsValidGoodsBySex(int goodsID, PlayerAllInfo info)
    {
        Goodscfg cfg = GetGoodsCfg(goodsID);
        return IsValidGoodsBySex(cfg, info);
    }

    public bool IsValidGoodsBySex(Goodscfg cfg, PlayerAllInfo info)
    {
        // 0 means any sex.
        return cfg.sex == 0 || cfg.sex == info.sex;
    }

    /// <summary>
    /// 尝试使用物品时，返回枚举值
    /// </summary>
    public enum TRYUSE
    {
        /// <summary>
        /// TryUseItem never returns None or _LastNotUse.
        /// </summary>
        None = 0,            //0
        CAN_USE,        //1
        WRONG_CAREER,   //2
        WRONG_SEX,      //3
        WRONG_LEVEL,    //4
        _LastNotUse,

    }

    /// <summary>
    /// Item types (Goodscfg.type); each value is the number that the same check names in
    /// NewMountEquipMediator and BackPackMediator (8, 11, 13, 31) and UIEquipmentSlot (13).
    /// </summary>
    public enum ITEM_TYPE
    {
        ITEM_PET = 8,
        ITEM_MOUNT = 11,
        ITEM_MOUNTEQUIP = 13,
        ITEM_PHOTO = 31,
    }

    /// <summary>
    /// Item subtypes (Goodscfg.subtype); mat is the exp stone, which GemTips also keeps unequipped.
    /// </summary>
    public enum EquipType
    {
        mat = ConfigGroup.GOODS_SUBTYPE_STONE_EXP,
    }



    /// <summary>
    /// Colour names for grades 1 to 4 in the same grade order as GetColorCode; any other value
    /// gives the default name.
    /// </summary>
    public string GetColorDesc(int color)
    {
        switch (color)
        {
            case 2:
                return "蓝色";
            case 1:
                return "绿色";
            case 4:
                return "橙色";
            case 3:
                return "紫色";
            default:
                return "白色";
        }
    }



    #endregion

    #region 装备保险以及装备回购

    /// <summary>
    /// Insurance reply of type 0, the player's own; OtherInsureResp holds the last reply of any
    /// other type.
    /// </summary>
    public NetProtocol.GetPlayerEquipInsureInfoResp MyInsureResp; //装备保险防护
    public NetProtocol.GetPlayerEquipInsureInfoResp OtherInsureResp;

    /// <summary>
    /// Sends 13302 with no body; _InsureInfo stores the reply.
    /// </summary>
    public void GetInsureInfo()
    {
        ProtocolManager.instance.SendMessage(13302, null);
    }

    public void GetStoneInfo()
    {

    }

    public void BuyBackInfo()
    {
        ProtocolManager.instance.SendMessage(13303, null);
    }
    //装备回购
    public void BuyBackReq(int id)
    {
        NetProtocol.RepurchaseEquipReq pReq = new NetProtocol.RepurchaseEquipReq
        {
            id = id
        };
        ProtocolManager.instance.SendMessage(13304, pReq);
    }

    /// <summary>
    /// Forwards a caller-built body unchanged with 13301.
    /// </summary>
    public void BuyInsureTime(object body)
    {
        ProtocolManager.instance.SendMessage(13301, body);
    }
    
    /// <summary>
    /// True after a type 0 insurance reply and false after any other; InsureRoleinfo reads it to
    /// decide whether OtherInsureResp is the latest.
    /// </summary>
    private bool isMe_Insure = true;

    /// <summary>
    /// Stores the reply by its type and sends CHECK_OTHER_INSURE in both cases; failed replies
    /// change nothing.
    /// </summary>
    private void _InsureInfo(params object[] args)
    {
        if ((GErrorCode)args[0] == GErrorCode.ERRNO_SUCCESS)
        {
            NetProtocol.GetPlayerEquipInsureInfoResp _response = args[1] as NetProtocol.GetPlayerEquipInsureInfoResp;
            if (_response.type == 0)
            {
                MyInsureResp = _response;
                isMe_Insure = true;
            }
            else
            {
                OtherInsureResp = _response;
                isMe_Insure = false;
            }
            EventManager.instance.DispatchEvent(EventManager.instance, "CHECK_OTHER_INSURE");
        }
    }

    /// <summary>
    /// Own equipment reads MyInsureResp. For someone else's it uses OtherInsureResp only while the
    /// latest reply was not the player's own, falling back to MyInsureResp; 0 when no reply
    /// applies.
    /// </summary>
    public int InsureRoleinfo(InvGameItem.Slot slot, bool isMyEquipment)
    {
        if (isMyEquipment && MyInsureResp != null)
        {
            return ReturnTimesInsure(slot, MyInsureResp);
        }
        if (!isMyEquipment)
        {
            if (OtherInsureResp != null && !isMe_Insure)
            {
                return ReturnTimesInsure(slot, OtherInsureResp);
            }
            if (MyInsureResp != null)
            {
                return ReturnTimesInsure(slot, MyInsureResp);
            }
        }
        return 0;
    }

    /// <summary>
    /// Maps each slot to an insurance type and equipNo pair, turns it into the row number with
    /// NewGetEquipInsureCfg, then reads the matching times from the reply. Rings and bracelets
    /// share a type and differ by equipNo 1 or 2; unlisted slots give 0.
    /// </summary>
    private int ReturnTimesInsure(InvGameItem.Slot slot, NetProtocol.GetPlayerEquipInsureInfoResp respinfoz)
    {
        switch (slot)
        {
            case InvGameItem.Slot.Weapon:
                return SearchLoc(NewGetEquipInsureCfg(8, 1), respinfoz);
            case InvGameItem.Slot.Helmet:
                return SearchLoc(NewGetEquipInsureCfg(6, 1), respinfoz);
            case InvGameItem.Slot.Body:
                return SearchLoc(NewGetEquipInsureCfg(7, 1), respinfoz);
            case InvGameItem.Slot.Medal:
                return SearchLoc(NewGetEquipInsureCfg(9, 1), respinfoz);
            case InvGameItem.Slot.Necklace:
                return SearchLoc(NewGetEquipInsureCfg(5, 1), respinfoz);
            case InvGameItem.Slot.Ring1:
                return SearchLoc(NewGetEquipInsureCfg(3, 1), respinfoz);
            case InvGameItem.Slot.Ring2:
                return SearchLoc(NewGetEquipInsureCfg(3, 2), respinfoz);
            case InvGameItem.Slot.Bracelet1:
                return SearchLoc(NewGetEquipInsureCfg(4, 1), respinfoz);
            case InvGameItem.Slot.Bracelet2:
                return SearchLoc(NewGetEquipInsureCfg(4, 2), respinfoz);
            case InvGameItem.Slot.SpecialRing:
                return SearchLoc(NewGetEquipInsureCfg(10, 1), respinfoz);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Number of the first row matching type and equipNo, or 77 when none matches, the same
    /// fallback GetEquipInsureCfg writes to loc.
    /// </summary>
    public byte NewGetEquipInsureCfg(int subtype, int id)
    {
        for (int i = 0; i < _equipinsuretpl.data.Count; i++)
        {
            if (_equipinsuretpl.data[i].type == subtype && _equipinsuretpl.data[i].equipNo == id)
            {
                return (byte)_equipinsuretpl.data[i].no;
            }
        }
        return 77;
    }

    /// <summary>
    /// times of the first reply entry whose type equals the given number; 0 when none does.
    /// </summary>
    public int SearchLoc(byte NumTimes, NetProtocol.GetPlayerEquipInsureInfoResp insResp)
    {
        for (int i = 0; i < insResp.player_equip_insure_info.Length; i++)
        {
            if (insResp.player_equip_insure_info[i].type == NumTimes)
            {
                return insResp.player_equip_insure_info[i].times;
            }
        }
        return 0;
    }

    #endregion

    #region 礼包相关

    /// <summary>
    /// The reply is stored even when it is null or empty; the gift list panel opens only when goods
    /// has entries.
    /// </summary>
    private void _GiftPackageOpen(params object[] args)
    {
        _nGiftGoodsPackageResp = args[1] as GoodsPackageGiftResp;
        if(_nGiftGoodsPackageResp != null)
        {
            if(_nGiftGoodsPackageResp.goods.Length > 0)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/GiftPackageListPanel" , false, "" , 0 );
            }
        }
    }
    
    /// <summary>
    /// Last gift reply, replaced on every 15571 message.
    /// </summary>
    public GoodsPackageGiftResp _nGiftGoodsPackageResp;
    #endregion

    /// <summary>
    /// 获取自己背包里的物品信息
    /// </summary>
    /// <returns>背包里指定物品的信息</returns>
    public List<InvGameItem> GetBackPackGoodsInfo(long cfgid)
    {

        // Matches itemcfg.id, the config id, and returns the stored objects in backpack order.
        List<InvGameItem> itemList = new List<InvGameItem>();
        foreach (InvGameItem item in backpackList)
        {
            if (cfgid == item.itemcfg.id)
            {
                itemList.Add(item);
            }
        }

        return itemList;
    }
    //使用道具通用方法
    public void UseBackPackGoodsInOtherPanel(long cfgid)
    {
        // Uses one item from the first matching stack; does nothing when none is held.
        List<InvGameItem> itemList = GetBackPackGoodsInfo(cfgid);
        if (itemList.Count > 0)
        {
            UseItem(itemList[0].miteminfo.id, 1);
        }
    }

    /// <summary>
    /// Counts equippable backpack and warehouse items, and worn items, of the config's subtype at
    /// or above its level. For a subtype other than 107 or 108 any match returns false; for those
    /// two, a second match does. True means no match, or one match for 107 or 108; an unknown id
    /// gives false. Example: one worn match plus one in the warehouse gives false.
    /// </summary>
    public bool isNeedComposeHint(long cfgid)    // 背包同品物品合成相关
    {
        Goodscfg itemCfgInfo = GetGoodsCfg(cfgid);
        if (itemCfgInfo == null)
        {
            return false;
        }
        int equipnum = 0;
        foreach (InvGameItem item in backpackList)
        {
            if (CanEquip(item.itemcfg))
            {
                if (item.itemcfg.subtype == itemCfgInfo.subtype && item.itemcfg.level >= itemCfgInfo.level)
                {
                    if (item.itemcfg.subtype != 108 && item.itemcfg.subtype != 107)
                    {
                        return false;
                    }
                    equipnum++;
                    if (equipnum >= 2)
                    {
                        return false;
                    }
                }
            }
        }

        foreach (InvGameItem item in warehouseList)
        {
            if (CanEquip(item.itemcfg))
            {
                if (item.itemcfg.subtype == itemCfgInfo.subtype && item.itemcfg.level >= itemCfgInfo.level)
                {
                    if (item.itemcfg.subtype != 108 && item.itemcfg.subtype != 107)
                    {
                        return false;
                    }
                    equipnum++;
                    if (equipnum >= 2)
                    {
                        return false;
                    }
                }
            }
        }

        foreach (InvGameItem item in equipList)
        {
            if (item.itemcfg.subtype == itemCfgInfo.subtype && item.itemcfg.level >= itemCfgInfo.level)
            {
                if (item.itemcfg.subtype != 108 && item.itemcfg.subtype != 107)
                {
                    return false;
                }
                equipnum++;
                if (equipnum >= 2)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// 深度克隆
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="RealObject"></param>
    /// <returns></returns>
    public static T Clone_Property<T>(T RealObject)
    {
        using (Stream objectStream = new MemoryStream())
        {

            IFormatter formatter = new BinaryFormatter();

            formatter.Serialize(objectStream, RealObject);

            objectStream.Seek(0, SeekOrigin.Begin);

            return (T)formatter.Deserialize(objectStream);

        }

    }

    #endregion

}
