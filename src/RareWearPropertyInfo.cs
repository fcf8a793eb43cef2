/*
 * Renders the power, level and property lines for one rare-wear item. When the item is below its
 * max level, the next-level values follow after an arrow. The current and next-level config
 * properties are copied, Property2 turns each property key into display text through OTManager,
 * and PropertyMachine joins them into NGUI color-tagged lines. Min and max pairs are merged into
 * one range line. The level label is written as a side effect while the property string is built.
 */
using System.Collections.Generic;
using UnityEngine;
using PrireLin.Managers;
using Config;
using NetProtocol;


public class RareWearPropertyInfo : MonoBehaviour {
    public UILabel nPowertxt;
    public UILabel nPropertytxt;
    public UILabel nLeveltxt;

    /// <summary>
    /// Does nothing when either argument is null, so the previous labels stay in place.
    /// </summary>
    public void SetInfo(GodEquipData cfg, GodArmorInfo resp)
    {
        if (cfg != null && resp!=null)
        {
            nPowertxt.text = resp.power.ToString();
            nPropertytxt.text = nPropertyString(cfg, resp);
        }
    }

    

    private string nPropertyString(GodEquipData _cfg, GodArmorInfo _resp)
    {
        string resultStr = string.Empty;
        List<GodEquipPropertyList> _property = new List<GodEquipPropertyList>();    //自己的
        List<GodEquipPropertyList> _Nextproperty = new List<GodEquipPropertyList>();//下一级的
        //循环遍历自己的属性
        for (int i = 0; i < _cfg.properties.Count; i++)
        {
            // Each property is copied into a new object because Property2 overwrites propertyType
            // in place. Without the copy, the config entries themselves would be renamed to
            // display text.
            GodEquipPropertyList p = new GodEquipPropertyList();//防止地址错误
            p.propertyType = _cfg.properties[i].propertyType;
            p.propertyValue = _cfg.properties[i].propertyValue;
            _property.Add(p);
        }
        string nStr = string.Empty;
        //判断是不是满级了，如果满级了，就不用读取下一级的信息了
        if (_resp.lv < _resp.max_lv)
        {
            GodEquipData Nextcfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByIDandLV(_resp.id, _resp.lv + 1);
            if (Nextcfg != null)
            {
                for (int i = 0; i < Nextcfg.properties.Count; i++)
                {
                    GodEquipPropertyList p = new GodEquipPropertyList();//防止地址错误
                    p.propertyType = Nextcfg.properties[i].propertyType;
                    p.propertyValue = Nextcfg.properties[i].propertyValue;
                    _Nextproperty.Add(p);
                }
            }
            // Example: at level 3 of max 5, the level label is followed by a green arrow and 4.
            nStr = "[00ff00] → ("+(_resp.lv+1).ToString()+"级)[-]";
        }
        resultStr = PropertyMachine(_property, _Nextproperty);
        nLeveltxt.text = "[e99201]神甲等级: [-][f3eeb4]" + _cfg.lv + "级[-]"+nStr;
        return resultStr;
    }


    

    /// <summary>
    /// Both lists are normalised first, so adjacent min and max entries end up with the same
    /// display type and print as one range. Any other entry prints its single value. Next-level
    /// values are read at the same index i as the current entry, which pairs them by position, not
    /// by type.
    /// </summary>
    private string PropertyMachine(List<GodEquipPropertyList> Property ,List<GodEquipPropertyList> NextProperty)
    {
        string resultStr = string.Empty;
        Property = Property2(Property);
        NextProperty = Property2(NextProperty);
        for (int i = 0; i < Property.Count; i++)
        {
            if (i+1 < Property.Count)
            {
                // Example: entries built from atk_min=10 and atk_max=20 share a type, so this
                // prints "type 10-20". With next-level values 12 and 24 it appends "→ (12-24)".
                // The i++ then skips the max entry.
                if (Property[i].propertyType == Property[i + 1].propertyType)
                {
                    if (NextProperty.Count>0)
                    {
                        resultStr += "[e99201]"+Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "-" + Property[i + 1].propertyValue + "[-]";
                        resultStr += " [00ff00] → (" + NextProperty[i].propertyValue + "-" + NextProperty[i + 1].propertyValue + ")[-]";
                        resultStr += "\n";
                    }
                    else
                    {
                        resultStr += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "-" + Property[i + 1].propertyValue + "[-]";
                        resultStr += "\n";
                    }
                    i++;
                }
                else
                {
                    if (NextProperty.Count > 0)
                    {
                        resultStr += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + " [-]";
                        resultStr += "[00ff00] → ("+NextProperty[i].propertyValue+")[-]";
                        resultStr += "\n";
                    }
                    else
                    {
                        resultStr += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "[-]";
                        resultStr += "\n";
                    }
                }
            }
            else
            {
                // The last entry has no following entry to pair with, so it is always printed
                // alone.
                if (NextProperty.Count > 0)
                {
                    resultStr += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue;
                    resultStr += " [00ff00] → (" + NextProperty[i].propertyValue + ")[-]";
                    resultStr += "\n";
                }
                else
                {
                    resultStr += "[e99201]" + Property[i].propertyType + "[-][f3eeb4]" + Property[i].propertyValue + "[-]";
                    resultStr += "\n";
                }
            }
        }
        return resultStr;
    }

    List<GodEquipPropertyList> Property2(List<GodEquipPropertyList> Property)
    {

        for (int i = 0; i < Property.Count; i++)
        {
            // Keys containing min or max have that part replaced by p, so both halves of a pair
            // look up the same text: atk_min and atk_max both become atk_p. Any other key gets a
            // p_ prefix before lookup.
            if (Property[i].propertyType.IndexOf("min") != -1)//这个是有的
            {
                Property[i].propertyType = OTManager.instance.GetOT((Property[i].propertyType).Replace("min", "p"));
            }
            else if (Property[i].propertyType.IndexOf("max") != -1)
            {
                Property[i].propertyType = OTManager.instance.GetOT((Property[i].propertyType).Replace("max", "p"));
            }
            else
            {
                Property[i].propertyType = Property[i].propertyType.Insert(0, "p_");
                Property[i].propertyType = OTManager.instance.GetOT(Property[i].propertyType);
            }
        }

        return Property;
    }


}
