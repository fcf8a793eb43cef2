/*
 * Serializable pairing of a process int with a DungeonTypeNum item.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class DungeonGuildAward
    {
		public int process;
		public DungeonTypeNum item;
    }
}
