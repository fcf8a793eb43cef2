/*
 * ScriptableObject asset that stores CfgWorldBossDamageAward rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataWorldBossDamageAwardTbl : ScriptableObject
    {
        public List<CfgWorldBossDamageAward> data;
    }
}
