/*
 * Serializable day int paired with a list of FashionGoodsCost entries.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FashionTimeGoodsCost
    {
		public int day;
		public List<FashionGoodsCost> value;
    }
}
