/*
 * ScriptableObject asset that holds CfgWorldBossOpen rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataWorldBossOpenTbl : ScriptableObject
    {
        public List<CfgWorldBossOpen> data;
    }
}
