/*
 * Serializable CrossServiceBattleConfigTbl row that mixes plain ints and strings with a date int
 * list, an OpenTimeInteval time list, a rules string list, and nested LevelNeed and MinMax values.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class CrossServiceBattleConfig
    {
		public int id;
		public int battleType;
		public string battleDes;
		public int senceId;
		public string battleName;
		public List<int> date;
		public List<OpenTimeInteval> time;
		public int topHonourValue;
		public LevelNeed needLv;
		public string needDes;
		public int maxPeople;
		public int defaultBattleNum;
		public int maxBattleNum;
		public int buffId;
		public string ico;
		public List<string> rules;
		/// <summary>
		/// The mineHand and pk groups each pair per-event amounts with Max or Limit counterparts,
		/// and all of them are kept as separate, unlinked ints.
		/// </summary>
		public int mineHandNum;
		public int mineHandMaxTimes;
		public int mineCarryLimit;
		public int mineHandPoint;
		public int mineHandHonor;
		public int mineHandMaxPoint;
		public int mineHandMaxHonor;
		public MinMax mineDieLost;
		public int pkKillPoint;
		public int pkAssistPoint;
		public int pkKillHonor;
		public int pkAssistHonor;
		public int pkPointLimit;
		public int pkHonorLimit;
    }
}
