/*
 * Serializable row that links an id and a dungeonId to a list of DungeonGuildAward entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DungeonGuildGuild
    {
		public int id;
		public int dungeonId;
		public List<DungeonGuildAward> reward;
    }
}
