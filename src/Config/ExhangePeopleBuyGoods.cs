/*
 * Serializable goods entry of goodsId, number and bind integers.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class ExhangePeopleBuyGoods
    {
		public int goodsId;
		public int number;
		public int bind;
    }
}
