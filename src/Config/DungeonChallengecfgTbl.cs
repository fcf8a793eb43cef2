/*
 * ScriptableObject asset that stores DungeonChallengecfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DungeonChallengecfgTbl : ScriptableObject
    {
        public List<DungeonChallengecfg> data;
    }
}
