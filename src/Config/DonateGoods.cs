/*
 * Serializable goods entry holding goodsId, number and a bind int.
 */
using System;

namespace Config
{
    [Serializable]
    public class DonateGoods
    {
		public int goodsId;
		public int number;
		public int bind;
    }
}
