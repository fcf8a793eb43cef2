/*
 * ScriptableObject asset that stores PraticeGodWeaponDataCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataPraticeGodWeaponCfgTbl : ScriptableObject
    {
        public List<PraticeGodWeaponDataCfg> data;
    }
}
