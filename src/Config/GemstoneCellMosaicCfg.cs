/*
 * Serializable row for one cell int, with MosaicCost lists for mosaic and tear-down plus a
 * StoneGoodsSubtype gemstoneType list.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class GemstoneCellMosaicCfg
    {
		public int cell;
		public List<MosaicCost> mosaicCost;
		public List<MosaicCost> tearDownCost;
		public List<StoneGoodsSubtype> gemstoneType;
    }
}
