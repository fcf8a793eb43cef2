/*
 * Serializable FeedbackControlCfgTbl row with id, type, openDays and conds ints, an OpenTime
 * startTime alongside int endTime and closeTime, three tips ints and three strings.
 */
using System;

namespace Config
{
    [Serializable]
    public class FeedbackControlCfg
    {
		public int id;
		public int type;
		public int openDays;
		public int conds;
		public OpenTime startTime;
		public int endTime;
		public int closeTime;
		public int tips;
		public int tipsTimes;
		public int tipsInterval;
		public string name;
		public string activityDesc;
		public string timeDesc;
    }
}
