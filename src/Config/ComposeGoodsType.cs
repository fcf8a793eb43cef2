/*
 * Serializable material cost that gives the material item ID and the quantity needed.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class ComposeGoodsType {

    public int cfgId; //需要材料物品ID
	
    public int num; //需要材料物品数量

    }
}
