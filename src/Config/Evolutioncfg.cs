/*
 * Serializable EvolutioncfgTbl row holding an id, an EvolutionGoodsPackage output list, and one
 * currency cost and one goods cost.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class Evolutioncfg
    {
		public int id;
		public List<EvolutionGoodsPackage> output;
		public EvolutionCostCurrency costCurrency;
		public EvolutionGoodsType costGoods;
    }
}
