/*
 * Unity asset that stores the collect refresh rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class CollectRefreshDataTbl : ScriptableObject
    {
        public List<CollectRefreshCfg> data;
    }
}
