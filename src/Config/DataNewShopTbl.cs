/*
 * ScriptableObject asset that stores CfgNewShop rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataNewShopTbl : ScriptableObject
    {
        public List<CfgNewShop> data;
    }
}
