/*
 * Serializable DungeonChallengecfgTbl row holding a function id and name, a level limit with its
 * description, a DungeonReward list, two resource strings and a PathAddress.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DungeonChallengecfg
    {
		public int id;
		public string funcName;
		public int funcId;
		public int limitLevel;
		public string limitDesc;
		public string desc;
		public List<DungeonReward> rewards;
		public string res1;
		public string res2;
		public PathAddress pathUrl;
    }
}
