/*
 * ScriptableObject asset that holds CfgStrengthenExtend rows in its data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataStrengthenExtendTbl : ScriptableObject
    {
        public List<CfgStrengthenExtend> data;
    }
}
