/*
 * Serializable EnergyBuyDataTbl row holding count and value ints and a QuickPrice list.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EnergyBuy
    {
		public int count;
		public int value;
		public List<QuickPrice> price;
    }
}
