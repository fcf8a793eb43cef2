/*
 * Serializable pair of a currency string and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class DonateCurrency
    {
		public string currency;
		public int value;
    }
}
