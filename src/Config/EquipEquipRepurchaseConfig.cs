/*
 * Serializable row of lv and equipType ints, a RepurchaseCurrency list and an effectiveDays int.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EquipEquipRepurchaseConfig
    {
		public int lv;
		public int equipType;
		public List<RepurchaseCurrency> repurchaseMoney;
		public int effectiveDays;
    }
}
