/*
 * Serializable goods entry giving an item ID, a quantity and a bind flag.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class ClashShopGoods {

    public int id; //物品ID
	
    public int num; //数量
	
    public int isBind; //是否绑定

    }
}
