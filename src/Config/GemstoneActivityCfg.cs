/*
 * Serializable GemstoneActivityCfgTbl row that holds every field of FeedbackControlCfg and adds a
 * version int, a target string, a targetDesc and a TypeNumIsbind reward list. As there, startTime
 * is an OpenTime while endTime and closeTime are plain ints.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class GemstoneActivityCfg
    {
		public int id;
		public int version;
		public int type;
		public int openDays;
		public string target;
		public int conds;
		public OpenTime startTime;
		public int endTime;
		public int closeTime;
		public List<TypeNumIsbind> reward;
		public int tips;
		public int tipsTimes;
		public int tipsInterval;
		public string name;
		public string activityDesc;
		public string targetDesc;
		public string timeDesc;
    }
}
