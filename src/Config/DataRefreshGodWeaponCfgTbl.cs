/*
 * ScriptableObject asset that stores RefreshGodWeaponDataCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataRefreshGodWeaponCfgTbl : ScriptableObject
    {
        public List<RefreshGodWeaponDataCfg> data;
    }
}
