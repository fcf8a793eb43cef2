/*
 * ScriptableObject asset that stores DungeonTemplate rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DungeonTbl : ScriptableObject
    {
        public List<DungeonTemplate> data;
    }
}
