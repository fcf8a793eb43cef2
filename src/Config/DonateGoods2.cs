/*
 * Serializable goodsId and number pair; DonateGoods has the same fields plus a bind int.
 */
using System;

namespace Config
{
    [Serializable]
    public class DonateGoods2
    {
		public int goodsId;
		public int number;
    }
}
