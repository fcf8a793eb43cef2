/*
 * Serializable group holding a randomCount int and a list of CurrencyData entries.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class CurrencyInfo
    {
		public int randomCount;
		public List<CurrencyData> lists;
    }
}
