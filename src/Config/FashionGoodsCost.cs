/*
 * Serializable pair of a goodsId and a number.
 */
using System;

namespace Config
{
    [Serializable]
    public class FashionGoodsCost
    {
		public int goodsId;
		public int number;
    }
}
