/*
 * Serializable cfgId and num pair, used as the costGoods of Evolutioncfg.
 */
using System;

namespace Config
{
    [Serializable]
    public class EvolutionGoodsType
    {
		public int cfgId;
		public int num;
    }
}
