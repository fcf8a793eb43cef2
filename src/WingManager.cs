/*
 * Client-side cache and protocol handler for the player's wings. OnInit loads the two wing config
 * tables, registers numbered protocol handlers and sends the query-all request at once, and
 * OnDispose removes the same listeners. The query-all response rebuilds myWingDataList and
 * requests details for each wing. Each details response replaces its entry and, for active wings,
 * may request preview numbers, so data arrives in three steps with an event after each.
 * Single-wing state from the info response lives in wingdata and mValidTime. The remaining methods
 * read this state to filter and sort wing lists, check upgrade materials, compute costs and build
 * attribute display text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class WingManager : ManagerTemplate<WingManager>
{
    /// <summary>
    /// Orders non-VIP wings ascending by the config's activeLv.
    /// </summary>
    private class SortNonVIPWing : IComparer<WingData>
    {
        public int Compare (WingData wing1, WingData wing2)
        {
            return wing1.Cfg.activeLv.CompareTo (wing2.Cfg.activeLv);
        }

    }

    /// <summary>
    /// Orders VIP wings ascending by the config's vipLvRequire.
    /// </summary>
    private class SortVIPWing : IComparer<WingData>
    {
        public int Compare (WingData wing1, WingData wing2)
        {
            return wing1.Cfg.vipLvRequire.CompareTo (wing2.Cfg.vipLvRequire);
        }
    }

    /// <summary>
    /// Last info response; null until it arrives, and the practice and active handlers write into
    /// it directly.
    /// </summary>
    public WingGetResp wingdata;
    /// <summary>
    /// Time left until valid_time, measured when the info response arrived; it is not refreshed
    /// afterwards and is negative once that time has passed.
    /// </summary>
    private TimeSpan mValidTime;
    public TimeSpan validTime { get { return mValidTime; } }
    private WingcfgTbl _wingtpl;
    private WingcfgnewTbl _wingnewtpl;

    /// <summary>
    /// Replaced by a new list on every query-all response, so a caller still holding the
    /// WingDataList it read earlier keeps the old list.
    /// </summary>
    List<WingData> myWingDataList = new List<WingData>();

    private WingQueryAllNewResp mWingNewInfo;

    public WingQueryAllNewResp WingNewInfo { get { return mWingNewInfo; } }

    public List<WingData> WingDataList { get { return myWingDataList; } }

    public WingData LsChoosemyData;

    protected override void OnInit()
    {
        _wingtpl = ManagerTemplate<DataManager>.instance.GetData<WingcfgTbl>(ResConfig.TPL_WING);
        if (_wingtpl == null)
        {
            DaltaVo.LogError("Error: Lost Wing Config File.");
        }

        _wingnewtpl = ManagerTemplate<DataManager>.instance.GetData<WingcfgnewTbl>(ResConfig.TPL_WING_NEW);
        if (_wingnewtpl == null)
        {
            DaltaVo.LogError("Error: Lost Wing New Config File.");
        }

        // First config flagged with isFirstChargeGift 1, or null when none is flagged.
        firstRechargeWing = _wingnewtpl.data.Find(e=> e.isFirstChargeGift == 1);


        // Hero info arriving triggers ReqWingInfo, which requests both the single-wing data and
        // the full wing list again.
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", ReqWingInfo);
        ProtocolManager.instance.AddProtocolListener(27000, _OnGetWingInfo);
        ProtocolManager.instance.AddProtocolListener(27002, _OnGetWingActiveStatus);
        ProtocolManager.instance.AddProtocolListener(27001, _OnGetWingPractice);

        ProtocolManager.instance.AddProtocolListener(28001, _OnQueryAllNewResp);
        ProtocolManager.instance.AddProtocolListener(28002, _OnQueryByIDNewResp);
        ProtocolManager.instance.AddProtocolListener(28004, _OnPreviewNewResp);
        // Requests all wings right away, without waiting for the hero-info event.
        ProtocolManager.instance.SendMessage(28001, new WingQueryAllNewReq());
    }

    /// <summary>
    /// Must remove exactly the listeners OnInit adds, with the same delegates, or handlers stay
    /// registered after disposal.
    /// </summary>
    protected override void OnDispose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", ReqWingInfo);
        ProtocolManager.instance.RemoveProtocolListener(27000, _OnGetWingInfo);
        ProtocolManager.instance.RemoveProtocolListener(27002, _OnGetWingActiveStatus);
        ProtocolManager.instance.RemoveProtocolListener(27001, _OnGetWingPractice);
        ProtocolManager.instance.RemoveProtocolListener(28001, _OnQueryAllNewResp);
        ProtocolManager.instance.RemoveProtocolListener(28002, _OnQueryByIDNewResp);
        ProtocolManager.instance.RemoveProtocolListener(28004, _OnPreviewNewResp);
    }

    public Wingcfgnew firstRechargeWing;



    #region 网络请求
    /// <summary>
    /// 请求翅膀信息
    /// </summary>
    void ReqWingInfo(params object[] args)
    {
        // Sends this player's id for the single-wing info, then asks for the full wing list.
        WingGetReq req = new WingGetReq();
        req.id = PlayerManager.me.id;			
        ProtocolManager.instance.SendMessage(27000, req);

        WingQueryAllNewReq req1 = new WingQueryAllNewReq();
        ProtocolManager.instance.SendMessage(28001, req1);

    }

    /// <summary>
    /// Asks for one wing's full data; the answer is handled by _OnQueryByIDNewResp.
    /// </summary>
    void ReqWingNewProperty(long id)
    {
        WingQueryByIdNewReq req = new WingQueryByIdNewReq();
        req.cfg_id = id;
        ProtocolManager.instance.SendMessage(28002, req);
    }

    /// <summary>
    /// Asks for one wing's preview fight numbers; the answer is handled by _OnPreviewNewResp.
    /// </summary>
    void ReqWingPreviewProperty(long id)
    {
        WingPreviewNewReq req = new WingPreviewNewReq();
        req.cfg_id = id;
        ProtocolManager.instance.SendMessage(28004, req);
    }
    #endregion

    /// <summary>
    /// args[0] is the result code and args[1] the response, and only code 0 is handled. Sets the
    /// preview and default numbers on the matching wing and dispatches the preview event even when
    /// no wing matched.
    /// </summary>
    void _OnPreviewNewResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            WingPreviewNewResp resp = args[1] as WingPreviewNewResp;
            if (resp == null)
                return;
            int index = myWingDataList.FindIndex(e => e.Info.cfg_id == resp.cfg_id);
            if (index != -1)
            {
                myWingDataList[index].SetPreviewProperty(resp.fight_num);
                myWingDataList[index].SetDefaultProperty(resp.default_fight_num);
            }

            EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_NEW_PREVIEW_UPDATE");
        }
    }


    public void UpdateWingOne(int cfg_id)
    {
        int index = myWingDataList.FindIndex(e => e.Info.cfg_id == cfg_id);
        if (index != -1)
        {
        }
    }
    /// <summary>
    /// Replaces the matching wing with one that carries the response's fight numbers. For an active
    /// wing (status 1) below its config's starCount, a preview is requested. At full stars, the
    /// current numbers serve as the preview and the event fires here. A cfg_id missing from the
    /// list changes nothing, yet WING_LIST_UPDATED still fires.
    /// </summary>
    void _OnQueryByIDNewResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            WingQueryByIdNewResp resp = args[1] as WingQueryByIdNewResp;
            int index = myWingDataList.FindIndex(e => e.Info.cfg_id == resp.wing.cfg_id);
            if (index != -1)
            {
                myWingDataList[index] = new WingData(resp.wing, resp.fight_num);
                if(resp.wing.status == 1)
                {
                    // Built without fight numbers, only to read cur_star against the config's
                    // starCount.
                    WingData data = new WingData(resp.wing);
                    if (data.Info.cur_star < data.Cfg.starCount)
                    {
                        ReqWingPreviewProperty(resp.wing.cfg_id);
                    }
                    else
                    {
                        myWingDataList[index].SetPreviewProperty(resp.fight_num);
                        EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_NEW_PREVIEW_UPDATE");
                    }
                    
                }
               
            }

            EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_LIST_UPDATED");
        }
    }

    /// <summary>
    /// Rebuilds the list from scratch and sends one by-id request per wing, so each entry is later
    /// replaced by _OnQueryByIDNewResp.
    /// </summary>
    void _OnQueryAllNewResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            WingQueryAllNewResp resp = args[1] as WingQueryAllNewResp;
            mWingNewInfo = resp;
            myWingDataList = new List<WingData>();
            foreach (ActiveWing wing in resp.wings)
            {
                WingData data = new WingData(wing);
                myWingDataList.Add(data);
                ReqWingNewProperty(wing.cfg_id);
                if(wing.status == 1)
                {
                    // Each active wing gets a red-point node named WING plus its config id,
                    // registered under the wing function unit.
                    RedPointNode node = ManagerTemplate<RedPointManager>.instance.registerRedPoint("WING" + data.Cfg.id, null, RedPointManager.RedPointType.FunctionUnit + "" + (byte)RedPointManager.FunctionIDType.WING);
                    int  num = 0;
                    if(node != null)
                    {
                        // The count becomes 1 only for a wing below 10 stars whose upcost case
                        // matches: case 6 always, case 5 when the bind-gold cost is 0, and case 4
                        // when the gold cost is 0. Any other upcost leaves 0, and a cost of -1
                        // from GetWingUpMoney does not count.
                        if (data.Info.status == 1 && data.Info.cur_star < 10)
                        {
                            switch (data.upcost)
                            {

                                case 6:
                                    num ++;
                                    break;
                                case 5:
                                    int coin = ManagerTemplate<WingManager>.instance.GetWingUpMoney(1, data.Cfg, data.Info.times);
                                    if (coin == 0)
                                        num ++;
                                    break;
                                case 4:
                                    int gold = ManagerTemplate<WingManager>.instance.GetWingUpMoney(2, data.Cfg, data.Info.times);
                                    if (gold == 0)
                                        num ++;
                                    break;
                            }
                        }
                        // Called for every registered node, including with 0, so a wing that no
                        // longer qualifies loses its red point.
                        node.updateNum(num);
                    }
                }

            }          
            EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_LIST_UPDATED");

            CalConditionFulfill();
        }
    }



    /// <summary>
    /// 获取翅膀数据回调
    /// </summary>
    void _OnGetWingInfo(params object[] args)
    {
        // Stores the response and turns valid_time into a remaining duration against the time
        // manager's current time; a valid time half an hour ahead gives a 30-minute TimeSpan.
        if ((int)args[0] == 0)
        {
            WingGetResp resp = args[1] as WingGetResp;
            wingdata = resp;
            DateTime validTime = TimeManager.GetTime(resp.valid_time.ToString());
            mValidTime = validTime - ManagerTemplate<TimeManager>.instance.CurrentTime();
            EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_DATA_UPDATE");
            CalConditionFulfill();
        }
    }

    /// <summary>
    /// 翅膀历练返回
    /// </summary>
    void _OnGetWingPractice(params object[] args)
    {
        // Updates only the progress on the stored wingdata, which the info response must already
        // have filled.
        if ((int)args[0] == 0)
        {
            WingPracticeResp resp = args[1] as WingPracticeResp;
            wingdata.cur_progress = resp.cur_progress;
            EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_PROGRESS_UPDATE");
        }
    }

    /// <summary>
    /// 翅膀激活，升级返回
    /// </summary>
    void _OnGetWingActiveStatus(params object[] args)
    {
        // Status 1 is stored as is and fires WING_DATA_UPDATE; any other status is stored as 0 and
        // fires WING_ACTIVE_WING_FAIL.
        if ((int)args[0] == 0)
        {
            WingActiveResp resp = args[1] as WingActiveResp;
            if (resp.status == 1)
            {
                wingdata.status = resp.status;
            }
            else
            {
                wingdata.status = 0;
            }
            if (resp.status == 1)
            {
                EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_DATA_UPDATE");
            }
            else
                EventManager.instance.DispatchEvent(ManagerTemplate<WingManager>.instance, "WING_ACTIVE_WING_FAIL");
        }
    }

    /// <summary>
    /// 取得当前翅膀总属性
    /// </summary>
    /// <value>The total wing property.</value>
    public List<WingAttribute> TotalWingProperty
    {
        // Formats the fight numbers of the latest query-all response, so that response must have
        // arrived.
        get
        {
            return FormatWingProperty(WingNewInfo.fight_num);
        }
    }

    /// <summary>
    /// Uses reflection to turn each public field of the fight-number object into one attribute, and
    /// a null object gives an empty list. The order follows GetFields, which does not guarantee
    /// declaration order.
    /// </summary>
    public List<WingAttribute> FormatWingProperty(WingFightNum property)
    {
        List<WingAttribute> wattrs = new List<WingAttribute>();
        if (property == null)
            return wattrs;
        Type type = property.GetType();
        FieldInfo[] fieldinfos = type.GetFields();
        foreach (var fieldinfo in fieldinfos)
        {
            WingAttribute wattr = new WingAttribute();
            string fieldname = fieldinfo.Name;
            string fieldnamemax = fieldname;
            // A field containing min is paired with the field named by replacing every min with
            // max, and its key is the text looked up with min replaced by p. With min 10 and max
            // 20, the value is the formatted pair, comparevalue is 15, compare1 holds 10 and
            // compare2 holds 20.
            if (fieldname.IndexOf("min") != -1)
            {
                wattr.key = OTManager.instance.GetOT(fieldname.Replace("min", "p"));

                fieldnamemax = fieldnamemax.Replace("min", "max");
                FieldInfo minfield = type.GetField(fieldnamemax);
                string valueMin = fieldinfo.GetValue(property).ToString();
                string valueMax = minfield.GetValue(property).ToString();

                wattr.value = OTManager.instance.GetOT("property_format1", valueMin, valueMax);
                wattr.comparevalue = 0.5f * (int.Parse(valueMin) + int.Parse(valueMax));
                wattr.isCompareTwoValue = true;
                wattr.compare1 = float.Parse(fieldinfo.GetValue(property).ToString()) ;
                wattr.compare2 = float.Parse(minfield.GetValue(property).ToString()) ;

            }
            else if (fieldname.IndexOf("max") != -1 || fieldname.IndexOf("total") != -1)
            {
                // Max and total fields are still added, marked with the key nothing and no value,
                // because the max is already shown through its min field.
                wattr.key = "nothing";
            }
            else
            {
                // Any other field is a single value: its key is the text for p_ plus the field
                // name, and comparevalue is its parsed number.
                wattr.key =OTManager.instance.GetOT(fieldname.Insert(0, "p_"));
                string attValue = fieldinfo.GetValue(property).ToString();
                wattr.value = attValue;
                wattr.comparevalue = float.Parse(attValue);

            }
            wattrs.Add(wattr);
        }
        return wattrs;
    }

    /// <summary>
    /// Formats both objects, then builds text showing target minus self for each self attribute
    /// whose key also occurs in target. Keys missing from target are dropped, and duplicate keys
    /// match the first target entry. Entries keyed nothing match each other with a difference of 0
    /// and produce just the green colour tag.
    /// </summary>
    public List<WingAttribute> FormatCompareProperty(WingFightNum self, WingFightNum target)
    {
        List< WingAttribute> wpsself = FormatWingProperty(self);
        List< WingAttribute> wpstarget =  FormatWingProperty(target);
        List<WingAttribute> attrs = new List<WingAttribute>();
        foreach(WingAttribute wp in wpsself)
        {
         
            WingAttribute attr = new WingAttribute();
            attr.key = wp.key;
            int index = wpstarget.FindIndex( e=>e.key == wp.key);
            if(index != -1)
            {
                // The sign comes from comparevalue, which is the midpoint for ranges: self 10-20
                // against target 14-22 gives 18 - 15 = 3, shown as up with the text 4-2.
                float compareValue = wpstarget[index].comparevalue - wp.comparevalue;
                if(!wp.isCompareTwoValue)
                {
                    if(compareValue > 0)
                    {
                        attr.value = OTManager.instance.GetOT("WING_PROPERTY_COMPARE_UP", wp.value, compareValue.ToString());
                    }
                    else if(compareValue < 0)
                    {
                        attr.value = OTManager.instance.GetOT("WING_PROPERTY_COMPARE_DOWN", wp.value, compareValue.ToString());
                    }
                    else
                        attr.value = "[00ff00]"+wp.value;
                }
                else
                {
                    float compare1 = wpstarget[index].compare1 - wp.compare1;
                    string compare2 = compare1.ToString() +"-"+ (wpstarget[index].compare2 -wp.compare2).ToString();
                    if(compareValue > 0)
                    {
                        attr.value = OTManager.instance.GetOT("WING_PROPERTY_COMPARE_UP", wp.value, compare2);
                    }
                    else if(compareValue < 0)
                    {
                        attr.value = OTManager.instance.GetOT("WING_PROPERTY_COMPARE_DOWN", wp.value, compare2);
                    }
                    else
                        attr.value = "[00ff00]"+wp.value;
                }
                attrs.Add(attr);
            }
        }
        return attrs;
    }

    #region 配置表

    /// <summary>
    /// Config id of the wing in the hero's outlook, or 0 when the outlook has no wing entry.
    /// </summary>
    public long CurWingID
    {
        get
        {
            if(PlayerManager.heroVO.OutLookDict.ContainsKey((byte)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WING))
                return PlayerManager.heroVO.OutLookDict[(byte)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WING].cfg_id ;
            return 0;
        }
    }

    


    /// <summary>
    /// Linear search of the older config table by id; CurWingcfg uses it with wingdata's cfg_id.
    /// </summary>
    public Wingcfg GetWingcfg (long id)
    {
        return _wingtpl.data.Find(
            (Wingcfg e) => 
            {
                return e.id == id;
            }
        );
    }

    /// <summary>
    /// Id 998 is not looked up and instead returns a new config with only the panel and scene
    /// resource ids set. Other ids are searched in the new table.
    /// </summary>
    public Wingcfgnew GetWingcfgnew(long id)
    {
        if(id == 998)
        {
            Wingcfgnew wingcfgnew = new Wingcfgnew();
            wingcfgnew.panelResourceId = "p_1039";
            wingcfgnew.sceneResourceId = "s_1039";
            return wingcfgnew;
        }
        return _wingnewtpl.data.Find(
            (Wingcfgnew e) => 
        {
            return e.id == id;
        }
        );
    }

    public Wingcfg CurWingcfg {
        get {

            return GetWingcfg (wingdata.cfg_id);
        }
    }

    /// <summary>
    /// Returns the table's own list, not a copy, so changes to it alter the loaded config.
    /// </summary>
    public List<Wingcfgnew> GetWingcfgNewList()
    {
        return _wingnewtpl.data;
    }

    /// <summary>
    /// The larger of the non-VIP and VIP list counts, so counts of 5 and 3 give 5; each call
    /// rebuilds and sorts both lists.
    /// </summary>
    public int WingListLength
    {
        get
        {
            int lenNonVIP = GetNonVIPWingList().Count;
            int lenVip = GetVIPWingList().Count;
            return lenNonVIP <= lenVip ? lenVip : lenNonVIP;
        }
    }

    /// <summary>
    /// Wings of the player's career with isVipWing 0, returned as a new sorted list while
    /// myWingDataList keeps its order.
    /// </summary>
    public List<WingData> GetNonVIPWingList()
    {
        List<WingData> list = myWingDataList.FindAll(
            e=>
            {
                return e.Cfg.isVipWing == 0 && 
                    (e.Cfg.career == PlayerManager.me.career);
            }
        );
        list.Sort(new SortNonVIPWing());
        return list;
    }

    /// <summary>
    /// Same career filter for isVipWing 1, sorted by VIP level requirement.
    /// </summary>
    public List<WingData> GetVIPWingList()
    {
        List<WingData> list = myWingDataList.FindAll(
            e =>
            {
                return e.Cfg.isVipWing == 1 && 
                    (e.Cfg.career == PlayerManager.me.career);
            }
        );
        list.Sort(new SortVIPWing());
        return list;
    }

    public WingData GetWingData(long cfgid)
    {
        return myWingDataList.Find(e => e.Info.cfg_id == cfgid);
    }


    /// <summary>
    /// Checks that the single-wing config has a next level and that the player holds enough of
    /// every upCond item. Without wingdata it returns true, and with nextId 0 it returns false.
    /// Totals are summed over all stacks SpecifyItem returns, so stacks of 3 and 4 meet a
    /// requirement of 7.
    /// </summary>
    public bool CalConditionFulfill()
    {
        bool isfulfill = true;
        WingGetResp data = wingdata;
        if (data != null)
        {
            Wingcfg wingcfg = ManagerTemplate<WingManager>.instance.GetWingcfg(data.cfg_id);
            if (wingcfg.nextId != 0)
            {
                foreach (var a in wingcfg.upCond)
                {
                    // No matching items fails the check; the loop still visits the remaining
                    // conditions.
                    if (ManagerTemplate<ItemManager>.instance.SpecifyItem(a.goodsId) == null)
                    {
                        isfulfill = false;
                        continue;
                    }
                    int count = 0;
                    foreach (var b in ManagerTemplate<ItemManager>.instance.SpecifyItem(a.goodsId))
                    {
                        count += b.miteminfo.total;

                    }
                    if (count < a.num)
                    {
                        isfulfill = false;
                    }
                }
            }
            else
            {
                isfulfill = false;
            }
        }
        return isfulfill;
    }



    /// <summary>
    /// True only when SpecifyItemCount reaches num for every uplvCond entry; an empty list gives
    /// true.
    /// </summary>
    public bool CanUpgradeNew(WingData data)
    {
        bool isfulfill = true;
        {
            foreach (var a in data.Cfg.uplvCond)
            {
                int count = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(a.goodsId);
                if (count < a.num)
                {
                    isfulfill = false;
                }
            }
        }
        return isfulfill;
    }

    /// <summary>
    /// Shows p's value followed by the coloured, signed difference target minus self, with the
    /// target found by comparename. A difference under 10000 in size is shown as is, so 500 against
    /// 800 gives 500 then green +300. Larger ones are scaled to ten-thousands and rounded to one
    /// decimal, so 5000 against 30000 gives 5000, green +2.5 and the TENTHOUSAND text.
    /// </summary>
    private string CompareOneValue(Property p, List<Property> comparePropertylist, string comparename)
    {
        string value = string.Empty;
        int compareValue = comparePropertylist.Find(e => e.name == comparename).value - p.value;
        if (Math.Abs(compareValue) < 10000)
        {
            if (compareValue > 0)
            {
                value = p.value.ToString() + "[00ff00]+" + compareValue+"";
            }
            else if (compareValue < 0)
            {
                value = p.value.ToString() + "[ff0000]" + compareValue+"";
            }
            else
            {
                value = p.value.ToString();
            }
        }
        else
        {
            float calculateValue = compareValue * 0.0001f;
            if (compareValue > 0)
            {
                value = p.value.ToString() + "[00ff00]+" + Math.Round(calculateValue, 1) + OTManager.instance.GetOT("TENTHOUSAND");
            }
            else if (compareValue < 0)
            {
                value = p.value.ToString() + "[ff0000]"  + Math.Round(calculateValue, 1) + OTManager.instance.GetOT("TENTHOUSAND");
            }
            else
            {
                value = p.value.ToString();
            }
        }
        return value;
    }

    /// <summary>
    /// Only the maximum carries a difference. The minimum is shown unchanged, and the max is
    /// followed by its coloured change closed by [-], both passed through property_format1. Self
    /// 10-20 against 10-25 gives 10 and 20 followed by green +5.
    /// </summary>
    private  string CompareTwoValue(List<Property> propertylist, List<Property> comparePropertylist, string comparenameMin, string comparenameMax)
    {
        string value = string.Empty;
        string minValue = string.Empty;
        string maxValue = string.Empty;
        int compareValue = 0;
        Property p1 = propertylist.Find(e => e.name == comparenameMin);
        Property p2 = propertylist.Find(e => e.name == comparenameMax);
        Property p3 = comparePropertylist.Find(e => e.name == comparenameMin);
        Property p4 = comparePropertylist.Find(e => e.name == comparenameMax);
        minValue = p1.value.ToString();

        compareValue = p4.value - p2.value;
        if (compareValue > 0)
        {
            maxValue = p2.value.ToString() + "[00ff00]+" + compareValue + "[-]";
        }
        else if (compareValue < 0)
        {
            maxValue = p2.value.ToString() + "[ff0000]" + compareValue + "[-]";
        }
        else
        {
            maxValue = p2.value.ToString();
        }
        value = OTManager.instance.GetOT("property_format1", minValue, maxValue);


        return value;
    }

    /// <summary>
    /// Writes one comparison row per property into the unit at the same index, so UnitList needs at
    /// least as many entries as propertylist. Min properties give a range row, max properties are
    /// skipped, and the rest give a single-value row. One WingAttribute is reused across
    /// iterations, and a max property sets its key to nothing before the check below.
    /// </summary>
    public void SetComparePropertyField(List<PropertyUnit> UnitList, List<Property> propertylist, List<Property> comparePropertylist)
    {
        Property p = new Property();
        string name = string.Empty;
        string propName = string.Empty;
        string keyName = string.Empty;
        WingAttribute wattr = new WingAttribute();
        for (int i = 0; i < propertylist.Count; i++)
        {
            p = propertylist[i];
            if (p != null)
            {
                propName = p.name;
                name = p.name;
                keyName = p.name;
                if (propName.IndexOf("min") != -1)
                {
                    name = name.Replace("min", "max");
                    wattr.key = OTManager.instance.GetOT(keyName.Replace("min", "p"));
                    wattr.value = CompareTwoValue(propertylist, comparePropertylist, propName, name);

                }
                else if (propName.IndexOf("max") != -1)
                {
                    wattr.key = "nothing";
                }
                else
                {
                    keyName = keyName.Insert(0, "p_");
                    wattr.key = OTManager.instance.GetOT(keyName);
                    wattr.value = CompareOneValue(p, comparePropertylist, p.name);


                }

                // Units for skipped or null properties are not touched and keep whatever active
                // state they had.
                if (wattr.key != "nothing")
                {
                    UnitList[i].gameObject.SetActive(true);
                    UnitList[i].SetPropertyDirectly( wattr.key,  wattr.value);
                }
            }
        }

    }

    /// <summary>
    /// Extra cost for today, where cost type 0, 1 or 2 picks the material, bind-gold or gold
    /// increase; other types or a null config give 0. It grows by step per full interval of uses
    /// and is capped at max: 7 uses, interval 3, step 5 and max 12 give 7 / 3 = 2, then 10.
    /// cfg.interval must be nonzero.
    /// </summary>
    public int GetTodayAddValue(byte costType, Wingcfgnew cfg, int todaytimes)
    {
        int add = 0;
        if (cfg != null)
        {
            if (costType == 0)
            {
                add = Mathf.Min(todaytimes / cfg.interval * cfg.materialIncre.step, cfg.materialIncre.max);
            }
            else if (costType == 1)
            {
                 add = Mathf.Min(todaytimes / cfg.interval * cfg.bindGoldIncre.step, cfg.bindGoldIncre.max);
            }
            else if (costType == 2)
            {
                 add = Mathf.Min(todaytimes / cfg.interval * cfg.goldIncre.step, cfg.goldIncre.max);
            }
        }
        return add;
    }

    /// <summary>
    /// Cost for today's use count, read from the bind-gold table (type 1) or gold table (type 2) by
    /// matching count text to todaytimes. With no match the last entry is used, so counts "0", "1",
    /// "2" and 5 uses give the final price. Type 1 returns -1 for the listed config ids, a null
    /// config or other type returns 0, and the chosen table must not be empty.
    /// </summary>
    public int GetWingUpMoney(byte costType, Wingcfgnew cfg, int todaytimes)
    {
        if (cfg != null)
        {
            if (costType == 1)
            {
                if(cfg.id == 110005 || cfg.id == 110006 || cfg.id == 110007 || cfg.id == 120005 || cfg.id == 120006 || cfg.id == 120007 ||
                   cfg.id == 130005 || cfg.id == 130006 || cfg.id == 130007)
                {
                    return -1;
                }
                int index = cfg.uplvBindGold.FindIndex(e => e.count == todaytimes.ToString());
                if (index == -1)
                {
                    index = cfg.uplvBindGold.Count - 1;
                }
                return cfg.uplvBindGold[index].value;

            }
            else if (costType == 2)
            {              
                int index2 = cfg.uplvGold.FindIndex(e => e.count == todaytimes.ToString());
                if (index2 == -1)
                {
                    index2 = cfg.uplvGold.Count - 1;
                }
                return cfg.uplvGold[index2].value;
            }

        }
        return 0;
    }


    #endregion

}
