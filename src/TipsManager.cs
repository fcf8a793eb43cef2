/*
 * Shows short pop-up tips and builds the text sections of an item tooltip. On init, each row of
 * the tips table is registered as localized text under a "tips_<id>" key, the loading-hint table
 * is loaded, and a listener is added for server tip messages (protocol 61002). Every ShowTip
 * overload builds or receives a TipsResp and ends in the three-argument ShowTip, which posts it as
 * a "SHOP_TIPS" notification. The tooltip half, GetAllTipsContentForSunny, reads item state from
 * ItemManager and MountManager and adds numbered sections to a TipsExData. ReturnCompareProperty
 * and the two suit helpers each fill part of that result.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// Most tip senders are static and need no instance, but GetData, ShowNumChangeTip and the tooltip
/// builder are instance members and read state set by OnInit.
/// </summary>
public class TipsManager : ManagerTemplate<TipsManager>
{
    public TipsManager() { }

    /// <summary>
    /// Set only in OnInit, so GetData fails with a null reference if it is called before init.
    /// </summary>
    private TipsDataTbl tipsDataTbl;
    /// <summary>
    /// Static so the static GetRandomLoadingHint can read it. It stays null until OnInit runs, or
    /// if the load returns null, and the hint is then empty.
    /// </summary>
    private static CfgLoadingHintTbl loadingHintTpl;

    protected override void OnInit()
    {
        // The table is loaded on every init, before the loop below registers its rows.
        tipsDataTbl = DataManager.instance.GetData<TipsDataTbl>(ResConfig.TPL_TIPS);
        foreach (TipsData data in tipsDataTbl.data)
        {
            // The HasOT check keeps any text already stored under the key. If the table repeats a
            // tipsId, the first row's content wins, and a later init adds nothing new.
            if (!OTManager.instance.HasOT(GetTipsStrID(data.tipsId)))
            {
                // The key comes from GetTipsStrID, so tipsId 201 is stored as "tips_201". Lookups
                // by tip id elsewhere must use that same format.
                OTManager.instance.AddOT(GetTipsStrID(data.tipsId), data.content);
            }
        }

        // Stored in the static field shared with GetRandomLoadingHint.
        loadingHintTpl = DataManager.instance.GetData<CfgLoadingHintTbl>(ResConfig.TPL_LOADING_HINT);
        if (loadingHintTpl == null)
        {
            // Init still goes on after this error, and the protocol listener below is registered
            // either way.
            DaltaVo.LogError("Error: Lost Loading Hint Config File.");
        }

        // 监听飘字协议
        ProtocolManager.instance.AddProtocolListener(
            61002, this.OnTipsResp);
    }

    /// <summary>
    /// Passes this.OnTipsResp again, which makes a delegate with the same target and method as the
    /// one registered. Delegates compare equal on that basis, so the removal matches the earlier
    /// add.
    /// </summary>
    protected override void OnDispose()
    {
        // 销毁时要释放监听协议
        ProtocolManager.instance.RemoveProtocolListener(
            61002, this.OnTipsResp);
    }

    /// <summary>
    /// Static, so it can be called before the manager is set up; it then returns an empty string.
    /// </summary>
    public static string GetRandomLoadingHint()
    {
        // This is the value returned when the hint table never loaded.
        string hint = string.Empty;

        if (loadingHintTpl != null)
        {
            // The int overload of Random.Range excludes its maximum, so with 5 rows the index is
            // one of 1 to 4. The index is then matched against a row's id, not its list position.
            int index = UnityEngine.Random.Range(1, loadingHintTpl.data.Count);
            // Returns the hint of the first row whose id equals the drawn number.
            hint = loadingHintTpl.data.Find(
                e => { return e.id == index; }).hint;
        }

        return hint;
    }

    #region 提示框分组协议生成函数
    /*********
	 * 创建协议对象的代码统一封装在本函数中(公开函数)
	 */
    public static NetProtocol.TipsResp CreateResp()
    {
        // Every sender builds its message through this method, so its fields start in one known
        // state.
        NetProtocol.TipsResp resp =
            new NetProtocol.TipsResp();

        // The arrays start empty rather than null, so code reading a locally built tip can iterate
        // them without null checks. Callers overwrite text_list afterwards.
        resp.item_infos = new NetProtocol.ItemSnapshot[0];
        resp.player_list = new NetProtocol.PlayerSnapshot[0];
        resp.scene_list = new int[0];
        resp.text_list = new string[0];

        return resp;
    }
    #endregion

    // 飘字协议
    // args[0]：发送端
    // args[1]：消息体
    private void OnTipsResp(params object[] args)
    {
        // args[0] is the sender and is ignored. The "as" cast gives null if the body is not a
        // TipsResp, and that null is passed on unchanged.
        NetProtocol.TipsResp resp = args[1] as NetProtocol.TipsResp;
        // Goes through the one-argument overload, so server tips always use the "default" group
        // and TipsOption.NONE.
        ShowTip(resp);
    }

    #region 网络飘字

    /// <summary>
    /// Looks up the text by otkey, passing obj along to OTManager.Get. The result is shown as a
    /// free-text tip through ShowTip(string).
    /// </summary>
    public static void ShowOTTip(string otkey, params string[] obj)
    {
        // Uses the string overload, which sends the text with tips_id 1.
        ShowTip(OTManager.Get(otkey, obj));
    }

    /// <summary>
    /// The params array becomes text_list as is, so ShowTip(5, "a", "b") sends tips_id 5 with two
    /// text values.
    /// </summary>
    public static void ShowTip(int tipsID, params string[] contents)
    {
        NetProtocol.TipsResp resp = CreateResp();
        resp.tips_id = tipsID;
        resp.text_list = contents;
        ShowTip(resp);
    }

    /// <summary>
    /// Same as the params overload called with no contents, but it sets text_list to an explicit
    /// empty array.
    /// </summary>
    public static void ShowTip(int tipsID)
    {
        NetProtocol.TipsResp resp = CreateResp();
        resp.tips_id = tipsID;
        resp.text_list = new string[0];
        ShowTip(resp);
    }

    /// <summary>
    /// Free text always goes out as tips_id 1 with the message as the only text entry. NormalTips
    /// builds the same shape.
    /// </summary>
    public static void ShowTip(string msg)
    {
        NetProtocol.TipsResp resp = CreateResp();
        resp.tips_id = 1;
        resp.text_list = new string[] { msg };
        ShowTip(resp);
    }

    /// <summary>
    /// Fills in the group "default" and goes on to the two-argument overload.
    /// </summary>
    public static void ShowTip(NetProtocol.TipsResp tipsResp)
    {
        ShowTip(tipsResp, "default");
    }

    /// <summary>
    /// The only id-based overload that lets the caller pick a group. The text list is empty.
    /// </summary>
    public static void ShowTip(int tipsID, string group)
    {
        NetProtocol.TipsResp resp = CreateResp();
        resp.tips_id = tipsID;
        resp.text_list = new string[0];
        ShowTip(resp, group);
    }

    /// <summary>
    /// Fills in TipsOption.NONE, the only value the enum defines.
    /// </summary>
    public static void ShowTip(NetProtocol.TipsResp tipsResp, string group)
    {
        ShowTip(tipsResp, group, TipsOption.NONE);
    }

    /// <summary>
    /// Every overload ends here. PureMVC's SendNotification delivers the name "SHOP_TIPS" with a
    /// TipShowData body to whatever observers are registered for that name.
    /// </summary>
    public static void ShowTip(NetProtocol.TipsResp tipsResp, string group, TipsOption tipsOption)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("SHOP_TIPS", new TipShowData(tipsResp, group, tipsOption));        
    }

    #endregion 网络飘字

    /// <summary>
    /// Builds the key format OnInit uses to register tip text, e.g. 12 becomes "tips_12".
    /// </summary>
    public static string GetTipsStrID(int tipsID)
    {
        return "tips_" + tipsID.ToString();
    }

    /// <summary>
    /// 文字飘字
    /// </summary>
    /// 飘字的封装
    /// <param name="msg">飘字中的文字</param>
    public static NetProtocol.TipsResp NormalTips(string msg)
    {
        // Only builds the message and does not send it. The caller passes the result to a ShowTip
        // overload.
        NetProtocol.TipsResp tipsResp = CreateResp();
        List<string> strcontent = new List<string>();
        strcontent.Add(msg);
        tipsResp.tips_id = 1;
        tipsResp.text_list = strcontent.ToArray();
        return tipsResp;
    }

    /// <summary>
    /// 带参数飘字
    /// </summary>
    /// <param name="tipsID">飘字ID</param>
    /// <param name="num">参数</param>
    public void ShowNumChangeTip(int tipsID, string num)
    {
        // Sends the tip id with num as its single text value, through the default group.
        NetProtocol.TipsResp tipsResp = CreateResp();
        tipsResp.tips_id = tipsID;

        List<string> strcontent = new List<string>();
        strcontent.Add(num);
        tipsResp.text_list = strcontent.ToArray();

        ShowTip(tipsResp);
    }

    /// <summary>
    /// Returns the first row with a matching tipsId. It needs OnInit to have filled tipsDataTbl.
    /// </summary>
    public TipsData GetData(int tipsID)
    {
        return tipsDataTbl.data.Find(
                e => { return e.tipsId == tipsID; }
            );
    }

    #region toubao or luck

    /// <summary>
    /// The type parameter is global::TIPS_TYPE, a top-level type, not the TIPS_TYPE enum nested in
    /// this class. Each section is added with a distinct number (10, 15, 20, 30, 39, 40, 50, 70,
    /// 78, 79, 80, 90). Comparison sections instead use i + 1 with the last argument 1, and all
    /// other sections pass 0.
    /// </summary>
    public TipsExData GetAllTipsContentForSunny(global::TIPS_TYPE type, InvGameItem item,int RoleInsure, bool isActive, NetProtocol.GemstoneColumnInfo stone, List<InvGameItem> CompareItemList)
    {
        TipsExData tc = new TipsExData();
        // A null item gets an empty TipsExData and no sections.
        if (item == null)
        {
            return tc;
        }

        tc.toubao = RoleInsure;
        // The luck value is cast from its stored type to int.
        tc.luck = (int)item.luck;
        if (item.miteminfo != null)
        {
            // Strengthen level and equipped state are known only when server item info exists.
            tc.qiangHualv = item.miteminfo.strengthen;
            // Equipped means some item in EquipList has the same server item id, not just the same
            // config.
            int loc = ManagerTemplate<ItemManager>.instance.EquipList.FindIndex(e => { return e.miteminfo.id == item.miteminfo.id; });
            tc.isEquip = loc != -1 ? true : false;
        }

        #region 显示幸运值
        //骰子
        if (item.itemcfg.id == 207001 || item.itemcfg.id == 5104001 || item.itemcfg.id == 5104002)
        {            
                //武器幸运值
            if (type == global::TIPS_TYPE.TT_BACKNORAML)
            {

            // Runs only for the three listed item ids and the TT_BACKNORAML tooltip type. It takes
            // the first equipped item whose subtype is Weapon.
            int weaponPos = ManagerTemplate<ItemManager>.instance.EquipList.FindIndex(e => { return e.itemcfg.subtype == (int)ItemCategory.Weapon; });
            if (weaponPos != -1)
            {
                InvGameItem invItem = ManagerTemplate<ItemManager>.instance.EquipList[weaponPos];
                if (invItem != null)
                {
                    // A positive luck value gets a colour tag and a plus sign, e.g. 3 becomes
                    // "[00ff00]+3". Zero or a negative value is shown bare, e.g. -2 becomes "-2".
                    long tmpLuck = invItem.luck;
                    string luckResult = string.Empty;
                    if (tmpLuck > 0)
                    {
                        luckResult = "[00ff00]+" + invItem.luck.ToString();
                    }
                    else
                    {
                        luckResult = invItem.luck.ToString();
                    }
                    // Added at number 70 with a fixed label.
                    tc.AddPro("当前武器幸运值", luckResult, string.Empty, 70, 0);
                }

            }
            }
        }
        #endregion
        if (item.miteminfo != null)
        {
            // Binding is read only from server info, so isBind keeps its TipsExData default when
            // miteminfo is null.
            tc.isBind = item.miteminfo.bind == (int)BindType.BIND;
        }

        // The power calculation covers plain equipment, gemstone equipment and wings only. Mount
        // equipment falls to 0 even though it counts as equipment below.
        if (item.itemcfg.type == (int)ItemType.TYPE_EQUIP || item.itemcfg.type == (int)ItemType.TYPE_EQUIP_GEMSTONE ||item.itemcfg.type == (int)ItemType.TYPE_EQUIP_WINGS)
        {
            tc.ItemPower = (int)ManagerTemplate<ItemManager>.instance.CalEquipServerPower(item, false);
        }
        else
        {
            tc.ItemPower = 0;
        }

        // The same four-type test is used in ReturnCompareProperty, so the tooltip and the
        // comparison agree on which items have base properties.
        bool isEquipType = item.itemcfg.type == (int)ItemType.TYPE_EQUIP ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_GEMSTONE ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_WINGS ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_MOUNT;

        // MagicSoul items are excluded even when their type is an equipment type.
        if (isEquipType && item.itemcfg.subtype != (int)ItemCategory.MagicSoul)
        {
        #region base property

        string baseProStr = string.Empty;
        List<ItemManager.ItemProperty> addpro;
        // Plain and mount equipment start from the config properties. Gemstone and wings items use
        // the stone formatter instead.
        if (item.itemcfg.type != (int)ItemType.TYPE_EQUIP_GEMSTONE &&
            item.itemcfg.type != (int)ItemType.TYPE_EQUIP_WINGS)
        {
            //不是宝石，就是普通装备
            addpro = ManagerTemplate<ItemManager>.instance.FormatItemProperty(item.itemcfg.equipAttr.addProperty);
            // When the item is strengthened and the server sent a property list, the whole list is
            // rebuilt from config plus server values and the config-only result is dropped.
            if (item.miteminfo != null && item.miteminfo.strengthen > 0 && item.miteminfo.property_list.Length > 0)
            {
                //强化加的属性
                List<NetProtocol.GoodsPropertyList> sourceList = new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                addpro = ManagerTemplate<ItemManager>.instance.FormatEquipProperty_sunny(item.itemcfg.equipAttr.addProperty, sourceList, true);
            }

        }
        else
        {
            //宝石
            addpro = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(item.itemcfg.equipAttr.addProperty);
        }
        // loca starts at 1, so every entry except the last gets a trailing newline. With three
        // properties, lines one and two end in "\n" and line three does not. The same join is used
        // for each section below.
        int loca = 1;
        foreach (ItemManager.ItemProperty info in addpro)
        {
            if (loca < addpro.Count)
            {
                baseProStr += "[c0b7a3]" + info.key + "[-][f0e5cc]" + info.value + "[-]" + "\n";
                ++loca;
            }
            else
            {
                baseProStr += "[c0b7a3]" + info.key + "[-][f0e5cc]" + info.value + "[-]";
            }
        }

        
        // An empty property list still adds the section, with empty text.
        tc.AddPro(OTManager.instance.GetOT("property_title_base"), baseProStr, string.Empty, 10,0);
        #endregion
        }

        #region desc

        // Only items of subtype 105 show their intro text, in section 15.
        if (item.itemcfg.subtype == 105)
        {
            string descStr = string.Empty;

            //获得物品的描述
            descStr = descStr + "[ff8200]" + item.itemcfg.intro + "[-]";

            tc.AddPro("描述", descStr, string.Empty, 15,0);
        }
        #endregion

        #region random property
        //随机属性信息

        if (item.miteminfo != null && item.itemcfg.type == (int)ItemType.TYPE_EQUIP)
        {
            string randomProStr = string.Empty;
            // Random properties are shown only when the server marks the item as random.
            if (item.miteminfo.is_random != 0)
            {
                // If the item is random but no values were sent, the section shows "???" in their
                // place.
                if (item.miteminfo.rand_property_list.Length > 0)
                {
                    List<NetProtocol.RandPropertyList> sourceList =
                        new List<NetProtocol.RandPropertyList>(item.miteminfo.rand_property_list);
                    List<ItemManager.ItemProperty> randomPro
                        = ManagerTemplate<ItemManager>.instance.FormatItemRandomProperty(sourceList, item);
                    int loca1 = 1;
                    foreach (ItemManager.ItemProperty info in randomPro)
                    {
                        if (loca1 < randomPro.Count)
                        {
                            randomProStr += "[ffffff]" + info.key + info.value + "[-]" + "\n";
                            ++loca1;
                        }
                        else
                        {
                            randomProStr += "[ffffff]" + info.key + info.value + "[-]";
                        }
                    }
                }
                else
                {
                    randomProStr += "???";
                }

                // Section 20 is added whenever is_random is nonzero, whether it holds real values
                // or "???".
                tc.AddPro(OTManager.instance.GetOT("property_title_random"), randomProStr, string.Empty, 20,0);
            }
        }

       
        #endregion

        #region strengthen

        if (item.miteminfo != null)
        {
            // Needs either a strengthen level or a stone level. Within that, only gemstone-type
            // items show this section.
            if (item.miteminfo.strengthen > 0 || item.miteminfo.stone_lv > 0)
            {
                if (item.itemcfg.type == (int)ItemType.TYPE_EQUIP_GEMSTONE)
                {
                    if (item.miteminfo.property_list.Length > 0)
                    {
                        List<NetProtocol.GoodsPropertyList> sourceList =
                            new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                        List<NetProtocol.GoodsPropertyList> destList = new List<NetProtocol.GoodsPropertyList>();
                        foreach (NetProtocol.GoodsPropertyList property in sourceList)
                        {
                            byte key = property.key;
                            // With a stone level, only keys that isCanAdd accepts are kept.
                            // Without one, every server property is kept.
                            if (item.miteminfo.stone_lv > 0)
                            {
                                if (ManagerTemplate<ItemManager>.instance.isCanAdd(key))
                                {
                                    destList.Add(property);
                                }
                            }
                            else
                            {
                                destList.Add(property);
                            }
                        }
                        List<ItemManager.ItemProperty> stonePro = ManagerTemplate<ItemManager>.instance.FormatItemProperty(destList);

                        string stoneProStr = string.Empty;
                        int loca = 1;
                        foreach (ItemManager.ItemProperty info in stonePro)
                        {
                            if (loca < stonePro.Count)
                            {
                                stoneProStr += info.key + info.value + "\n";
                                ++loca;
                            }
                            else
                            {
                                stoneProStr += info.key + info.value;
                            }
                        }

                        // Added at 30, and only when the server property list was not empty.
                        tc.AddPro(OTManager.instance.GetOT("property_title_strengthen"), stoneProStr, string.Empty, 30,0);
                    }
                }
            }
        }

        #endregion

        #region gemstone

        // Socket icons are packed into one string. Each cell adds its icon, or "empty" when no
        // config is found, and then "#". An inactive cell gets a "$" prefix if it has a config, or
        // "@" if it has none. Example: an active stone with icon A, an inactive stone B, and an
        // inactive empty cell give "A#$B#@empty#".
        if (stone != null)
        {
            string iconStr = string.Empty;
            string stonePropertyStr = string.Empty;
            List<PropertyList> totleProperty = new List<PropertyList>();
            for (int i = 0; i < stone.cells.Length; i++)
            {
                Goodscfg stoneCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(stone.cells[i].goods_id);
                if (stoneCfg != null)
                {
                    // Works on a copy, so the sums below change only the copied PropertyList
                    // objects and not the ones GetGoodsCfg returned.
                    stoneCfg = CloneGoodsConfig(stoneCfg);
                }

                if (stoneCfg != null)
                {
                    // Only active cells add to the totals. Inactive ones affect only the icon
                    // string.
                    if (stone.cells[i].is_valid == 1)
                    {
                        foreach (PropertyList property in stoneCfg.equipAttr.addProperty)
                        {
                            // Entries with the same propertyType are merged. Two active stones
                            // giving 10 and 15 of one type leave a single entry of 25.
                            int pos = totleProperty.FindIndex(e => { return e.propertyType.Equals(property.propertyType); });
                            if (pos != -1)
                            {
                                totleProperty[pos].propertyValue = totleProperty[pos].propertyValue + property.propertyValue;
                            }
                            else
                            {
                                totleProperty.Add(property);
                            }
                        }
                    }
                    else
                    {
                        iconStr += "$";
                    }
                    iconStr += stoneCfg.icon;
                }
                else
                {
                    if (stone.cells[i].is_valid != 1)
                    {
                        iconStr += "@";
                    }
                    iconStr += "empty";
                }
                iconStr += "#";
            }
            // Both the icon row (39) and the totals row (40) are added only when some active stone
            // gave properties. A socket with no active stones adds neither.
            if (totleProperty.Count > 0)
            {
                List<ItemManager.ItemProperty> addProperty 
                    = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(totleProperty);
                int loca = 1;
                foreach (ItemManager.ItemProperty info in addProperty)
                {
                    if (loca < addProperty.Count)
                    {
                        stonePropertyStr += "[ffd130]" + info.key + info.value + "[-]" + "\n";
                        ++loca;
                    }
                    else
                    {
                        stonePropertyStr += "[ffd130]" + info.key + info.value + "[-]";
                    }
                }

                tc.AddPro("宝石", iconStr, string.Empty, 39,0);
                tc.AddPro(OTManager.instance.GetOT("property_title_stone"), stonePropertyStr, string.Empty, 40,0);
            }

        }

        #endregion

        #region suit

        if (item.itemcfg.type == (int)ItemType.TYPE_EQUIP_GEMSTONE)
        {
            // Gemstone items show their suit through the stone suit config looked up by suitId.
            CfgStoneSuit stonesuitcfg = ManagerTemplate<ItemManager>.instance.GetStoneSuitCfg(item.itemcfg.suitId);

            UpdateSuitInfo(stonesuitcfg, tc);
        }

        //装备的套装属性
        if (item.itemcfg.type == (int)ItemType.TYPE_EQUIP)
        {
            // Plain equipment uses the equipment suit path, which counts equipped items with the
            // same suitId.
            UpdateEquipSuitInfo(item, tc);
        }
        #endregion

        #region 坐骑装备
        if ( item.itemcfg.type == (int)ItemType.TYPE_EQUIP_WINGS)
        {
            // Wings-type items read extra attributes from MountManager by config id. If there is
            // no config, no section is added.
            MountEquipExtraAttrs stonesuitcfg = ManagerTemplate<MountManager>.instance.GetMountEquipAddCfg(item.itemcfg.id);
            if (stonesuitcfg != null)
            {

                string backAttribute = string.Empty;
                string activeAttribute = "[ff0000]";
                // The colour tag for every attribute line depends only on the isActive argument.
                if (isActive)
                    activeAttribute = "[00ff00]";

                List<ItemManager.ItemProperty> proper = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(stonesuitcfg.attrs.add);
                int loca = 1;
                foreach (ItemManager.ItemProperty info in proper)
                {
                    if (loca < proper.Count)
                    {
                        backAttribute += activeAttribute + info.key + info.value + "[-]" + "\n";
                        ++loca;
                    }
                    else
                    {
                        backAttribute += activeAttribute + info.key + info.value + "[-]";
                    }
                }
                // The config's condition text is the section label, at 50.
                tc.AddPro(stonesuitcfg.condition, backAttribute, string.Empty, 50,0);
            }
        }
        #endregion

        #region compare
        // Each item in the list is compared with the tooltip item. The label comes from
        // mBufDec[i], and the number is i + 1 with flag 1.
        if (CompareItemList != null && CompareItemList.Count > 0)
        {
            // The tooltip item's totals are computed once and reused for each comparison.
            List<NetProtocol.GoodsPropertyList> propertylist = ReturnCompareProperty(item);

            for (int i = 0; i < CompareItemList.Count; i++)
            {
                List<NetProtocol.GoodsPropertyList> propertylistOne = ReturnCompareProperty(CompareItemList[i]);
                string messageSub = string.Empty;
                if (item.itemcfg.type == (int)ItemType.TYPE_EQUIP)
                {
                    // Plain equipment also gets a fixed extra line in the comparison's third
                    // field.
                    messageSub = "\n[00f000]                  强化等级可传承";
                }

                tc.AddPro(mBufDec[i], ManagerTemplate<ItemManager>.instance.FormatEquipCombineProperty_sunny(propertylist, propertylistOne), messageSub, i + 1, 1);
            }
        }
        #endregion compare

        return tc;

    }

    /// <summary>
    /// Copies every listed scalar and reference field by assignment. equipAttr is rebuilt, with a
    /// new PropertyList for each addProperty entry so that entry values can change without touching
    /// the source. percentageProperty is assigned as is, not copied.
    /// </summary>
    private static Goodscfg CloneGoodsConfig(Goodscfg des)
    {
        Goodscfg clone = new Goodscfg();
        clone.id = des.id;
        clone.goodsName = des.goodsName;
        clone.icon = des.icon;
        clone.sceneResId = des.sceneResId;
        clone.panelResId = des.panelResId;
        clone.intro = des.intro;
        clone.type = des.type;
        clone.subtype = des.subtype;
        clone.bind = des.bind;
        clone.sellPrice = des.sellPrice;
        clone.sell = des.sell;
        clone.career = des.career;
        clone.sex = des.sex;
        clone.level = des.level;
        clone.color = des.color;
        clone.expireTime = des.expireTime;
        clone.maxOverlap = des.maxOverlap;
        clone.suitId = des.suitId;
        clone.canDecompose = des.canDecompose;
        clone.opearType = des.opearType;
        clone.useCond = des.useCond;
        clone.canCompose = des.canCompose;
        clone.canStrengthen = des.canStrengthen;
        clone.otherValue = des.otherValue;
        clone.otherBuffer = des.otherBuffer;
        clone.otherPackage = des.otherPackage;
        clone.otherProperty = des.otherProperty;
        clone.exp = des.exp;
        clone.score = des.score;
        clone.typeDes = des.typeDes;
        clone.name = des.name;
        clone.composeRecipeId = des.composeRecipeId;
        clone.canEvolution = des.canEvolution;
        clone.evolutionRecipe = des.evolutionRecipe;
        clone.cd = des.cd;

        clone.equipAttr = new EquipAttr();
        clone.equipAttr.percentageProperty = des.equipAttr.percentageProperty;
        clone.equipAttr.addProperty = new List<PropertyList>();
        for (int i = 0; i < des.equipAttr.addProperty.Count; ++i)
        {
            PropertyList pl = new PropertyList();
            pl.propertyType = des.equipAttr.addProperty[i].propertyType;
            pl.propertyValue = des.equipAttr.addProperty[i].propertyValue;
            clone.equipAttr.addProperty.Add(pl);
        }

        return clone;
    }

    /// <summary>
    /// Labels indexed by comparison position. The first two are fixed text and the rest are empty.
    /// </summary>
    private string[] mBufDec = new string[]{
           "[f0e5cc]佩戴后属性",
           "[f0e5cc]佩戴后属性(右)",
           string.Empty,
           string.Empty,
           string.Empty,
           string.Empty,
        };

    /// <summary>
    /// Builds key/value totals for one item. Base config values come first, then strengthen values,
    /// or for gemstone and wings the active mount extras, and finally random properties on plain
    /// equipment. Keys are the byte values of PlayerProperty.IntPropertyUpdateType members.
    /// </summary>
    private List<NetProtocol.GoodsPropertyList> ReturnCompareProperty(InvGameItem item)
    {
        List<NetProtocol.GoodsPropertyList> itembase_str_list = new List<NetProtocol.GoodsPropertyList>();

        bool isEquipType = item.itemcfg.type == (int)ItemType.TYPE_EQUIP ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_GEMSTONE ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_WINGS ||
            item.itemcfg.type == (int)ItemType.TYPE_EQUIP_MOUNT;

        if (isEquipType && item.itemcfg.subtype != (int)ItemCategory.MagicSoul)
        {
        if (item.itemcfg.type != (int)ItemType.TYPE_EQUIP_GEMSTONE &&
            item.itemcfg.type != (int)ItemType.TYPE_EQUIP_WINGS)
        {
            for (int i = 0; i < item.itemcfg.equipAttr.addProperty.Count; ++i)
            {
                NetProtocol.GoodsPropertyList gp = new NetProtocol.GoodsPropertyList();
                // propertyType must be a member name of IntPropertyUpdateType. Enum.Parse throws
                // an ArgumentException for any other name.
                PlayerProperty.IntPropertyUpdateType data =
                        (PlayerProperty.IntPropertyUpdateType)
                        System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType)
                        , item.itemcfg.equipAttr.addProperty[i].propertyType);

                // The byte key is what the strengthen and random merges below match on.
                gp.key = (byte)(int)data;
                gp.value = item.itemcfg.equipAttr.addProperty[i].propertyValue;
                itembase_str_list.Add(gp);
            }

            if (item.miteminfo != null && item.miteminfo.strengthen > 0 && item.miteminfo.property_list.Length > 0)
            {
                List<NetProtocol.GoodsPropertyList> sourceList = new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                // Adds the server value for each base key. Server keys with no base entry are
                // ignored here.
                for (int i = 0; i < itembase_str_list.Count; ++i)
                {
                    int loc = sourceList.FindIndex(e => { return e.key.Equals(itembase_str_list[i].key); });
                    if (loc != -1)
                    {
                        long value = sourceList[loc].value;
                        itembase_str_list[i].value = itembase_str_list[i].value + value;
                    }
                }
            }           
        }
        else
        {
            for (int i = 0; i < item.itemcfg.equipAttr.addProperty.Count; ++i)
            {
                // Gemstone and wings items keep only the config properties that isCanAdd accepts.
                if (ManagerTemplate<ItemManager>.instance.isCanAdd(item.itemcfg.equipAttr.addProperty[i].propertyType))
                {
                    NetProtocol.GoodsPropertyList gp = new NetProtocol.GoodsPropertyList();

                    PlayerProperty.IntPropertyUpdateType data =
                        (PlayerProperty.IntPropertyUpdateType)
                        System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType)
                        , item.itemcfg.equipAttr.addProperty[i].propertyType);

                    gp.key = (byte)(int)data;
                    gp.value = item.itemcfg.equipAttr.addProperty[i].propertyValue;
                    itembase_str_list.Add(gp);                   
                }
            }

            // Mount extra attributes count only when the item reports itself active.
            if (item.getIsActive())
            {
                MountEquipExtraAttrs stonesuitcfg = ManagerTemplate<MountManager>.instance.GetMountEquipAddCfg(item.itemcfg.id);
                if (stonesuitcfg != null)
                {
                    for (int i = 0; i < stonesuitcfg.attrs.add.Count; ++i)
                    {
                        if (ManagerTemplate<ItemManager>.instance.isCanAdd(stonesuitcfg.attrs.add[i].propertyType))
                        {
                            NetProtocol.GoodsPropertyList gpl = new NetProtocol.GoodsPropertyList();
                            PlayerProperty.IntPropertyUpdateType data =
                                (PlayerProperty.IntPropertyUpdateType)
                                System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType)
                                , stonesuitcfg.attrs.add[i].propertyType);
                            gpl.key = (byte)(int)data;
                            gpl.value = stonesuitcfg.attrs.add[i].propertyValue;
                            // An extra attribute with an existing key adds to that entry. A new
                            // key is appended.
                            int loc = itembase_str_list.FindIndex(e => { return e.key.Equals(gpl.key); });
                            if (loc != -1)
                            {
                                itembase_str_list[loc].value = itembase_str_list[loc].value + gpl.value;
                            }
                            else
                                itembase_str_list.Add(gpl);
                        }
                    }
                }
            }
        }
        }


        if (item.miteminfo != null && item.itemcfg.type == (int)ItemType.TYPE_EQUIP)
        {
            if (item.miteminfo.is_random != 0)
            {
                if (item.miteminfo.rand_property_list.Length > 0)
                {
                    List<NetProtocol.RandPropertyList> sourceList =
                        new List<NetProtocol.RandPropertyList>(item.miteminfo.rand_property_list);

                    //合并属性
                    List<NetProtocol.RandPropertyList> listone = new List<NetProtocol.RandPropertyList>();
                    List<NetProtocol.RandPropertyList> listnew = new List<NetProtocol.RandPropertyList>();
                    Dictionary<byte, NetProtocol.RandPropertyList> itemdic = new Dictionary<byte, NetProtocol.RandPropertyList>();
                    // Copies each random entry first, so the merge below changes only the copies
                    // and not the server's rand_property_list.
                    for (int i = 0; i < sourceList.Count; ++i)
                    {
                        NetProtocol.RandPropertyList gpl = new NetProtocol.RandPropertyList();
                        gpl.key = sourceList[i].key;
                        gpl.value = sourceList[i].value;
                        gpl.type = sourceList[i].type;
                        listone.Add(gpl);
                    }
                    for (int i = 0; i < listone.Count; ++i)
                    {
                        // Merges entries with the same key: key 5 with values 10 and 20 becomes
                        // one entry of 30. The type of the first entry for a key is kept.
                        if (itemdic.ContainsKey(listone[i].key))
                        {
                            itemdic[listone[i].key].value =
                            itemdic[listone[i].key].value + listone[i].value;
                        }
                        else
                        {
                            itemdic[listone[i].key] = listone[i];
                        }
                    }
                    foreach (KeyValuePair<byte, NetProtocol.RandPropertyList> item2 in itemdic)
                    {
                        listnew.Add(item2.Value);
                    }

                    List<int> propIndexList = new List<int>();
                    for (int i = 0; i < itembase_str_list.Count; ++i)
                    {
                        int loc = listnew.FindIndex(e => { return e.key.Equals(itembase_str_list[i].key); });
                        if (loc != -1)
                        {
                            // Type 2 adds a flat amount. Type 1 adds a percentage of the current
                            // base value: a base of 200 with 15 gives (long)(200 * 15 / 100f) =
                            // 30, for a total of 230.
                            if (listnew[loc].type == 2) //数量
                            {
                                long value = listnew[loc].value;
                                itembase_str_list[i].value = itembase_str_list[i].value + value;
                            }
                            else if (listnew[loc].type == 1)//百分比
                            {
                                long value = (long)(itembase_str_list[i].value * (float)(listnew[loc].value) / 100f);
                                itembase_str_list[i].value = itembase_str_list[i].value + value;
                            }
                            // Any matched entry is recorded, including ones with another type that
                            // added nothing.
                            propIndexList.Add(loc);
                        }
                    }

                    // Random keys with no base entry are appended with their raw value, whatever
                    // their type.
                    if (listnew.Count > propIndexList.Count)
                    {
                        for (int i = 0; i < listnew.Count; ++i)
                        {
                            int locindex = propIndexList.FindIndex(e => { return e == i; });
                            if (locindex == -1)
                            {
                                NetProtocol.GoodsPropertyList pro = new NetProtocol.GoodsPropertyList();
                                pro.key = listnew[i].key;
                                pro.value = listnew[i].value;
                                itembase_str_list.Add(pro);
                            }
                        }
                    }

                }
            }
        }

        return itembase_str_list;
    }

    /// <summary>
    /// A null config adds no suit sections.
    /// </summary>
    private void UpdateSuitInfo(CfgStoneSuit stonesuitcfg, TipsExData tc)
    {
        if (stonesuitcfg != null)
        {
            //套装名字
            string suitNameStr = string.Empty;
            //套装属性
            int suitActiveNum = 0;
            int suitEquipIndex = 0;
            foreach (int id in stonesuitcfg.suitEquipList)
            {
                // Made only to read the config name of each suit member id.
                InvGameItem temp = new InvGameItem(id, 0, 0);

                // A member counts as active when an item in GemEquiplist has the same config id.
                int loc = ManagerTemplate<ItemManager>.instance.GemEquiplist.FindIndex(e => { return e.itemcfg.id == id; });
                if (loc != -1)
                {
                    suitActiveNum++;
                    suitNameStr = suitNameStr + "[f948ff]" + temp.itemcfg.name + "[-]";
                }
                else
                {
                    suitNameStr = suitNameStr + "[8e8e8e]" + temp.itemcfg.name + "[-]";
                }
                ++suitEquipIndex;
                if (suitEquipIndex < stonesuitcfg.suitEquipList.Count)
                {
                    suitNameStr += "\n";
                }
            }
            tc.AddPro("套装属性", suitNameStr, string.Empty, 80,0);

            //激活属性
            int shownum = 0;
            string suitPorStr = string.Empty;
            foreach (Config.SuiltShowAttr showaddpro in stonesuitcfg.clientSuitProperty)
            {
                // A tier shows as active once the active count reaches its showNum. For example, 3
                // active members light tiers that need 1, 2 or 3.
                if (suitActiveNum >= showaddpro.showNum)
                {
                    suitPorStr += "[f948ff]";
                }
                else
                {
                    suitPorStr += "[8e8e8e]";
                }
                suitPorStr += OTManager.instance.GetOT("GEM_SUIT_NUM", new string[] { showaddpro.showNum.ToString() });
                foreach (string str in showaddpro.showProperty)
                {
                    string[] strSub = str.Split('#');
                    // Each property string has the form "career#text". The text is appended when
                    // the career part is "0" or matches the player's career, so "0#X" always shows
                    // and "2#Y" shows only for career 2.
                    if (strSub[0] == 0.ToString() || strSub[0] == PlayerManager.me.career.ToString())
                    {
                        suitPorStr += strSub[1];
                    }
                }
                ++shownum;
                if (shownum < stonesuitcfg.clientSuitProperty.Count)
                {
                    suitPorStr += "\n";
                }
            }
            // The name list is added at 80 and the tier list here at 90.
            tc.AddPro("激活属性", suitPorStr, string.Empty, 90,0);
        }
    }

    private void UpdateEquipSuitInfo(InvGameItem item, TipsExData tc)
    {
        List<InvGameItem> mEquipList = ManagerTemplate<ItemManager>.instance.EquipList;
        // Only suit configs with the tooltip item's colour are kept as slots.
        List<Config.Goodscfg> mMasterSuitList = ManagerTemplate<ItemManager>.instance.GetAllSuitCfg(item);
        mMasterSuitList.RemoveAll(e => { return e.color != item.itemcfg.color; });
        // Equipped items are counted by suitId alone, without a colour check.
        List<InvGameItem> tmpList = mEquipList.FindAll(e => { return e.itemcfg.suitId == item.itemcfg.suitId; });

        if (tmpList != null && mMasterSuitList != null)
        {
            List<CfgEquipSuitData> suitcfg = ManagerTemplate<ItemManager>.instance.GetEquipSuitCfg(item.itemcfg.suitId);

            if (suitcfg != null && suitcfg.Count > 0 && mMasterSuitList.Count > 0)
            {
                string suitview = string.Empty;
                int count = mMasterSuitList.Count;
                //武器和副武器套装
                {
                    // Subtypes 107 and 108 are added a second time, so each fills two slots. Eight
                    // configs with one subtype-107 piece give a total of 9, shown as "(3/9)" when
                    // three items are equipped.
                    int loca = mMasterSuitList.FindIndex(e => { return e.subtype == 107; });
                    if (loca != -1)
                    {
                        mMasterSuitList.Add(mMasterSuitList[loca]);
                        count++;
                    }
                    loca = mMasterSuitList.FindIndex(e => { return e.subtype == 108; });
                    if (loca != -1)
                    {
                        mMasterSuitList.Add(mMasterSuitList[loca]);
                        count++;
                    }
                }

                string suitnum = "(" + tmpList.Count.ToString() + "/" + count.ToString() + ")";

                //根据部位进行排序
                mMasterSuitList.Sort(
                    (Goodscfg sp1, Goodscfg sp2) =>
                    {
                        int t1 = sp1.subtype;
                        int t2 = sp2.subtype;
                        if (t1 < t2)
                        {
                            return -1;
                        }
                        else if (t1 > t2)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    );

                List<int> locxx = new List<int>();
                for (int i = 0; i < mMasterSuitList.Count; ++i)
                {
                    bool find = false;
                    for (int j = 0; j < tmpList.Count; ++j)
                    {
                        // locxx holds the equipped indices already used, so one equipped item
                        // lights only one slot. A second slot with the same id needs a second
                        // equipped copy.
                        int loca = locxx.FindIndex(e => { return e == j; });
                        if (loca == -1 && mMasterSuitList[i].id == tmpList[j].itemcfg.id)
                        {
                            suitview = suitview + "[f948ff]" + tmpList[j].itemcfg.name + "[-]";
                            find = true;
                            locxx.Add(j);//已经儿激活区的位置
                            break;
                        }
                    }
                    if (find == false)
                    {
                        suitview = suitview + "[8e8e8e]" + mMasterSuitList[i].name + "[-]";
                    }
                    if (i < mMasterSuitList.Count - 1)
                    {
                        suitview = suitview + "\n";
                    }
                }

                tc.AddPro("套装激活" + suitnum, suitview, string.Empty, 78,0);

                string suitpro = string.Empty;
                for (int i = 0; i < suitcfg.Count; ++i)
                {
                    // A suit tier is active when its required count is at most the number of
                    // equipped suit items.
                    if (suitcfg[i].num <= tmpList.Count)
                    {
                        suitpro = suitpro + "[f948ff]" + suitcfg[i].desr;
                    }
                    else
                    {
                        suitpro = suitpro + "[8e8e8e]" + suitcfg[i].desr;
                    }
                    if (i < suitcfg.Count - 1)
                    {
                        suitpro = suitpro + "\n";
                    }
                }
                // The slot list goes in at 78 and the tiers here at 79.
                tc.AddPro("套装属性", suitpro, string.Empty, 79,0);
            }
        }
    }
    #endregion


    /// <summary>
    /// Tip ids (tips table) named in code; the backpack-full tip is 201 as its other callers show.
    /// </summary>
    public enum TIPS_TYPE
    {
        MSG_BaseBackpackFull = 201,
        // src/ gives no value: next in declaration order.
        MSG_GuildDungeonIsOut,
    }

    //================添加tips分组==================
    public enum TipsOption
    {
        /// <summary>
        /// The only value defined, and the one the two-argument ShowTip fills in.
        /// </summary>
        NONE = 0,
    }

    /// <summary>
    /// The notification body for "SHOP_TIPS": the message, its group name, and the option.
    /// </summary>
    public class TipShowData
    {
        public NetProtocol.TipsResp Data;
        public string Group;
        public TipsOption TipsOption;

        public TipShowData(NetProtocol.TipsResp _data, string _group, TipsOption _tipsOption)
        {
            Data = _data;
            Group = _group;
            this.TipsOption = _tipsOption;
        }
    }
}
