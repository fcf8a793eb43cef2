/*
 * Serializable row that pairs an id and description with rechargeMoney and scale integers.
 */
using System;

namespace Config
{
    [Serializable]
    public class ContinueRechargeRewardConfig
    {
		public int id;
		public int rechargeMoney;
		public int scale;
		public string desc;
    }
}
