/*
 * Serializable pair of a currencyId string and an int num.
 */
using System;

namespace Config
{
    [Serializable]
    public class CurrencyType
    {
		public string currencyId;
		public int num;
    }
}
