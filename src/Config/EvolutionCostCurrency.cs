/*
 * Serializable pair of a type string and an int value, used as the costCurrency of Evolutioncfg.
 */
using System;

namespace Config
{
    [Serializable]
    public class EvolutionCostCurrency
    {
		public string type;
		public int value;
    }
}
