/*
 * Serializable row that pairs a vip int with a currency cost and a whichReward int.
 */
using System;

namespace Config
{
    [Serializable]
    public class DailyTaskFinish
    {
		public int vip;
		public string costCurrency;
		public int costValue;
		public int whichReward;
    }
}
