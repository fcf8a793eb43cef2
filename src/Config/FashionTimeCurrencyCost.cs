/*
 * Serializable day int paired with a list of FashionCurrencyCost entries.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FashionTimeCurrencyCost
    {
		public int day;
		public List<FashionCurrencyCost> value;
    }
}
