/*
 * Serializable pair of a type string and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class FashionCurrencyCost
    {
		public string type;
		public int value;
    }
}
