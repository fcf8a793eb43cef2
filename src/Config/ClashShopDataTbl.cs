/*
 * Unity asset that stores the clash shop entries as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ClashShopDataTbl : ScriptableObject
    {
        public List<ClashShopItem> data;
    }
}
