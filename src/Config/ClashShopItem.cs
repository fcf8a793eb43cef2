using System;
using UnityEngine;

namespace Config{
    /// <summary>
    /// Serializable so each shop row is saved inline in the table asset's list.
    /// </summary>
    [Serializable]
    public class ClashShopItem {

    public int id; //信物ID
	
    public int rank; //星级
	
    public int point; //乱军点
	
    public ClashShopGoods item; //货物
	
    public string name; //名字

    }
}
