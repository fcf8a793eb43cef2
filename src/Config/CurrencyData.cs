/*
 * Serializable entry holding a currency string, a number and a percentage integer.
 */
using System;

namespace Config
{
    [Serializable]
    public class CurrencyData
    {
		public string currency;
		public int number;
		public int percentage;
    }
}
