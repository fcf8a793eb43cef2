/*
 * Serializable pairing of a DungeonTypeNum goods entry with an int chance.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class DungeonGoodsChance
    {
		public DungeonTypeNum goods;
		public int chance;
    }
}
