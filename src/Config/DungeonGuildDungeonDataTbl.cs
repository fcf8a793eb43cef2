/*
 * ScriptableObject asset that holds DungeonGuildDungeon rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DungeonGuildDungeonDataTbl : ScriptableObject
    {
        public List<DungeonGuildDungeon> data;
    }
}
