/*
 * ScriptableObject asset that stores DataStrengthenLvRatio rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataStrengthenLvRatioTbl : ScriptableObject
    {
        public List<DataStrengthenLvRatio> data;
    }
}
