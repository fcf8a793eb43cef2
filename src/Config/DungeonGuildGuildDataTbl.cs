/*
 * ScriptableObject asset that stores DungeonGuildGuild rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DungeonGuildGuildDataTbl : ScriptableObject
    {
        public List<DungeonGuildGuild> data;
    }
}
