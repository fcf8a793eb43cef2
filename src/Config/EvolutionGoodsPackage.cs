/*
 * Serializable group that pairs a type int with EvolutionPackageGoodsList entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EvolutionGoodsPackage
    {
		public int type;
		public List<EvolutionPackageGoodsList> goodsList;
    }
}
