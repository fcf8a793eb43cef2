/*
 * Builds, once in the static constructor, two-way lookups between currency property names, value
 * type ids and goods ids, reading public static fields of ConfigGroup by reflection. The
 * converters then answer from these dictionaries. Each checks membership first and returns an
 * empty string or 0 for unknown keys instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Config;
using PrireLin.Managers;

public class CurrencyUtil
{
    /// <summary>
    /// Filled from the PLAYER_CURRENCY_, VALUE_TYPE_ and CURRENCY_GOODS_ID_ fields; each dictionary
    /// pair holds one mapping in both directions.
    /// </summary>
    static Dictionary<string, int> p2vDict;
    static Dictionary<int, string> v2pDict;
    static Dictionary<int, string> g2pDict;
    static Dictionary<string, int> p2gDict;
    static List<string> currencyNameList;
    static CurrencyUtil()
    {
        p2vDict = new Dictionary<string, int>();
        v2pDict = new Dictionary<int, string>();
        g2pDict = new Dictionary<int, string>();
        p2gDict = new Dictionary<string, int>();
        currencyNameList = new List<string>(new string[]{ 
            "BIND_COIN",
            "BIND_GOLD",
            "COIN",
            "CULTIVATION",
            "CURSE_VALUE",
            "DNF",
            "DONATE",
            "EXP",
            "GOLD",
            "HONOR",
            "PK_VALUE",
            "STA",
            "WAKAN_VALUE",
            "CLASH_POINT",
            "DUNGEON_BOSS_POINT",
            "GOD_ARMOR"});

        Type configGroup = typeof(ConfigGroup);
        BindingFlags flag = BindingFlags.Static | BindingFlags.Public;
        // GetValue ignores the instance argument for static fields, so this object only satisfies
        // the call.
        ConfigGroup instance = new ConfigGroup();
        currencyNameList.ForEach(e =>
        {
            FieldInfo pField = configGroup.GetField("PLAYER_CURRENCY_" + e, flag);
            FieldInfo vField = configGroup.GetField("VALUE_TYPE_" + e, flag);
            FieldInfo gField = configGroup.GetField("CURRENCY_GOODS_ID_" + e, flag);
            if (pField == null)
            {
                DaltaVo.LogError("no p field:" + e);
            }
            if (vField == null)
            {
                DaltaVo.LogError("no v field:" + e);
            }
            string p = (string)pField.GetValue(instance);
            int v = (int)vField.GetValue(instance);
            // Add throws on a duplicate key, so two currencies sharing a property name or value
            // type fail type initialisation.
            p2vDict.Add(p, v);
            v2pDict.Add(v, p);
            // The goods id is optional; a currency without a CURRENCY_GOODS_ID_ field appears only
            // in the property and value dictionaries.
            if (gField != null)
            {
                int g = (int)gField.GetValue(instance);
                g2pDict.Add(g, p);
                p2gDict.Add(p, g);
            }
        });
    }

    public static bool isValidV(int v)
    {
        return v2pDict.ContainsKey(v);
    }

    public static bool isValidP(string p)
    {
        if (p == null) { return false; }
        return p2vDict.ContainsKey(p);
    }

    public static bool isValidG(int g)
    {
        return g2pDict.ContainsKey(g);
    }

    public static string G2P(int g)
    {
        if (isValidG(g))
        {
            return g2pDict[g];
        }
        return string.Empty;
    }

    public static int P2G(string p)
    {
        // Both checks are needed because a valid property may have no goods id, in which case 0 is
        // returned.
        if (isValidP(p) && p2gDict.ContainsKey(p))
        {
            return p2gDict[p];
        }
        return 0;
    }

    public static int P2V(string p)
    {
        if (isValidP(p))
        {
            return p2vDict[p];
        }
        return 0;
    }

    public static string V2P(int v)
    {
        if (isValidV(v))
        {
            return v2pDict[v];
        }
        return string.Empty;
    }

    public static string GetCurrencyText(string currencyType)
    {
        // Builds the text key from the argument plus "_origin", so "GOLD" looks up "GOLD_origin".
        return OTManager.Get(currencyType + "_origin");
    }
}
