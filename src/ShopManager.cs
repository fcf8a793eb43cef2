/*
 * Indexes the shop template table by shop id. Init loads the table from DataManager and groups its
 * NpcShopTemplate rows into one new NpcShopTbl per shopId, which getShopTbl returns. getShopName
 * instead scans the raw table. Both lookups read fields that Init fills, so Init must run first.
 */
using UnityEngine;
using Config;
using System.Collections.Generic;

public class ShopManager
{
    private static ShopManager _instance = new ShopManager();
    public ShopManager()
    {
        if (_instance != null)
        {
            throw new UnityException("Error: Please use instance to get NpcManager.");
        }
    }

    public static ShopManager instance
    {
        get
        {
            return _instance;
        }
    }

    NpcShopTbl npcShopTbl;
    private Dictionary<int,NpcShopTbl> shopTblDic = new Dictionary<int,NpcShopTbl>();
    public void Init()
    {
        npcShopTbl = ManagerTemplate<DataManager>.instance.GetData<NpcShopTbl>(ResConfig.TPL_SHOP);
        
        // Clearing the index lets Init run again without duplicating rows.
        shopTblDic.Clear();

        for (int i = 0; i < npcShopTbl.data.Count; i++)
        {
            NpcShopTemplate template = npcShopTbl.data[i];
            // Rows keep their table order within each shop; for example, rows with shopIds 3, 7, 3
            // give shop 3 a list of two rows and shop 7 a list of one.
            if (shopTblDic.ContainsKey(template.shopId))
            {
                shopTblDic[template.shopId].data.Add(template);
            }
            else
            {
                // A fresh ScriptableObject per shop holds only that shop's rows, and the source
                // table is left unchanged.
                NpcShopTbl tbl = ScriptableObject.CreateInstance<NpcShopTbl>();
                tbl.data = new List<NpcShopTemplate>();
                tbl.data.Add(template);
                shopTblDic[template.shopId] = tbl;
            }
        }
    }

    /// <summary>
    /// This returns the shopName of the first row with a matching id, or an empty string when no
    /// row matches.
    /// </summary>
    public string getShopName(int id)
    {
        for (int i = 0; i < npcShopTbl.data.Count; i++)
        {
            NpcShopTemplate template = npcShopTbl.data[i];
            if (template.shopId == id)
            {
                return template.shopName;
            }
        }
        return string.Empty;
    }

    public NpcShopTbl getShopTbl(int id)
    {
        if (shopTblDic.ContainsKey(id))
        {
            return shopTblDic[id];
        }
        return null;
    }
}
