/*
 * Serializable pair of a currency string and an int num.
 */
using System;

namespace Config
{
    [Serializable]
    public class CurrencyNum
    {
		public string currency;
		public int num;
    }
}
