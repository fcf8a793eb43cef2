/*
 * Serializable row that pairs a whichCount int with a costCurrency string and a costValue.
 */
using System;

namespace Config
{
    [Serializable]
    public class DailyTaskCount
    {
		public int whichCount;
		public string costCurrency;
		public int costValue;
    }
}
