/*
 * Unity asset that stores the clash reward rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ClashrewardcfgTbl : ScriptableObject
    {
        public List<Clashrewardcfg> data;
    }
}
