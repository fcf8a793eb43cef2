/*
 * Serializable pairing of a time int with a list of DungeonGoodsChance entries.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DungeonTimeGoods
    {
		public int time;
		public List<DungeonGoodsChance> goods;
    }
}
