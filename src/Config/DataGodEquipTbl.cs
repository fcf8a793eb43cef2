/*
 * ScriptableObject asset that stores GodEquipData rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataGodEquipTbl : ScriptableObject
    {
        public List<GodEquipData> data;
    }
}
