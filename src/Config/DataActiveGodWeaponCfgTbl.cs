/*
 * ScriptableObject asset that stores ActiveGodWeaponDataCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataActiveGodWeaponCfgTbl : ScriptableObject
    {
        public List<ActiveGodWeaponDataCfg> data;
    }
}
