/*
 * Serializable row for DungeonGuildDungeonDataTbl holding id, wave and process ints, a
 * DungeonTypeNum reward, and bossStr and boxStr strings.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class DungeonGuildDungeon
    {
		public int id;
		public int wave;
		public int process;
		public DungeonTypeNum reward;
		public string bossStr;
		public string boxStr;
    }
}
