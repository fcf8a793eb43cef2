/*
 * Serializable GiftDataTbl row: a giftId with separate ItemReward and ValueReward lists.
 */
using System;
using Config;
using System.Collections.Generic;
namespace Config
{
    [Serializable]
    public class GiftData
    {
		public int giftId;
		public List<ItemReward> itemList;
		public List<ValueReward> valueList;
    }
}
