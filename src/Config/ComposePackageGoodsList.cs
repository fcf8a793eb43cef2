/*
 * Serializable goods entry with an ID, a quantity, a bind flag and a chance weight.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class ComposePackageGoodsList {

    public int id; //物品ID
	
    public int num; //物品数量
	
    public int bind; //是否绑定
	
    public int chance; //概率权重

    }
}
