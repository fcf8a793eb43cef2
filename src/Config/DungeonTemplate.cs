/*
 * Serializable DungeonTbl row built around a dungeonId, holding scene, chapter and layer ints,
 * CostInfo entry costs with count, power and limit ints, a Cond list, a passCondition string, star
 * time ints, and DungeonTypeNum and DungeonAwardValue lists split by boss, main and tower.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DungeonTemplate
    {
		public int dungeonId;
		public int dungeonLayer;
		public int sceneId;
		public int chapter;
		public int nextDungeonId;
		public List<CostInfo> enterCost;
		public int enterCount;
		public int enterPower;
		public int enterCountForFree;
		public int accomplishedCount;
		public int playerCountLimit;
		public int monLimit;
		public List<Cond> conds;
		public int lifeTime;
		public string passCondition;
		public int staCost;
		public List<DungeonTypeNum> bossShowItem;
		public List<DungeonTypeNum> mainShowItem;
		public List<DungeonTypeNum> towerShowItem;
		public int twoStarsTime;
		public int threeStarsTime;
		/// <summary>
		/// The three main pass lists are kept apart per star count, one, two and three, rather than
		/// as one list indexed by stars.
		/// </summary>
		public List<DungeonTypeNum> mainOneStarPass;
		public List<DungeonTypeNum> mainTwoStarsPass;
		public List<DungeonTypeNum> mainThreeStarsPass;
		public List<DungeonTypeNum> towerMustItems;
		public List<DungeonAwardValue> bossValues;
		public List<DungeonAwardValue> towerValues;
		public List<DungeonAwardValue> mainShowValue;
    }
}
