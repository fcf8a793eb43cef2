/*
 * Serializable DataStrengthenLvRatioTbl row with level, color and ratio ints plus StrengGoods and
 * StrengDescType lists.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DataStrengthenLvRatio
    {
		public int level;
		public int color;
		public int ratio;
		public List<StrengGoods> goods;
		public List<StrengDescType> goodsDesc;
    }
}
