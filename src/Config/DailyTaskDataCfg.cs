/*
 * Serializable set of paired bind-gold and gold integers for the refresh, finish and one-key
 * fields, with star variants of some of them, plus a LuckyTypeNum list in oneKeyReward.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DailyTaskDataCfg
    {
		public int refreshBindGold;
		public int refreshGold;
		public int refreshStarBindGold;
		public int refreshStarGold;
		public int finishBindGold;
		public int finishGold;
		public int oneKeyBindGold;
		public int oneKeyGold;
		public int oneKeyBindGoldStar;
		public int oneKeyGoldStar;
		public List<LuckyTypeNum> oneKeyReward;
    }
}
