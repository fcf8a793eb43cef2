/*
 * ScriptableObject asset that stores GemstoneActivityCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class GemstoneActivityCfgTbl : ScriptableObject
    {
        public List<GemstoneActivityCfg> data;
    }
}
