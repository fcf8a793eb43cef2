/*
 * Serializable row of no, type and equipNo ints, a NeedCurrency insureMoney and an insureMax.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class EquipInsureConfig
    {
		public int no;
		public int type;
		public int equipNo;
		public NeedCurrency insureMoney;
		public int insureMax;
    }
}
