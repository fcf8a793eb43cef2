/*
 * ScriptableObject asset that holds CfgNewShopGoods rows in its data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataNewShopGoodsTbl : ScriptableObject
    {
        public List<CfgNewShopGoods> data;
    }
}
