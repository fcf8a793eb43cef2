/*
 * Serializable output group that pairs a type with a list of weighted goods entries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    [Serializable]
    public class ComposeGoodsPackage {

    public int type; //类型
	
    public List<ComposePackageGoodsList> goodsList; //物品ID

    }
}
