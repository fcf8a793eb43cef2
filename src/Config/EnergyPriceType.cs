/*
 * Serializable entry of an order int with a valueType string and an int num.
 */
using System;

namespace Config
{
    [Serializable]
    public class EnergyPriceType
    {
		public int order;
		public string valueType;
		public int num;
    }
}
