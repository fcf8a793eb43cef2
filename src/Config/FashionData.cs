/*
 * Serializable DataFashionTbl row for one fashion id, with a name, a type, and startTime and
 * endTime ints. Costs form a grid of condition or buy, forever or timed, and currency or goods,
 * which gives eight lists, and each timed entry carries its own day count.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FashionData
    {
		public int id;
		public string name;
		public int type;
		public int startTime;
		public int endTime;
		public List<FashionActiveConds> foreverCond;
		public List<FashionActiveConds> timeCond;
		public List<FashionCurrencyCost> foreverCondCurrencyCost;
		public List<FashionGoodsCost> foreverCondGoodsCost;
		public List<FashionTimeCurrencyCost> timeCondCurrencyCost;
		public List<FashionTimeGoodsCost> timeCondGoodsCost;
		public List<FashionCurrencyCost> foreverBuyCurrencyCost;
		public List<FashionGoodsCost> foreverBuyGoodsCost;
		public List<FashionTimeCurrencyCost> timeBuyCurrencyCost;
		public List<FashionTimeGoodsCost> timeBuyGoodsCost;
		public string timeActiveDesc;
		public string foreverActiveDesc;
		/// <summary>
		/// There are three property lists, one each for the warrior, mage and taoist fields, and
		/// man and woman resource strings follow in matching sets of four.
		/// </summary>
		public List<FashionProperty> warriorFashionProperty;
		public List<FashionProperty> mageFashionProperty;
		public List<FashionProperty> taoistFashionProperty;
		public string manPanelResId;
		public string manSceneResId;
		public string manGoodsResId;
		public string manGoodsShowId;
		public string womanPanelResId;
		public string womanSceneResId;
		public string womanGoodsResId;
		public string womanGoodsShowId;
    }
}
