/*
 * Serializable row holding an id, name, description and an int list of rewards.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class ContinueRechargeConfig
    {
		public int id;
		public string name;
		public List<int> rewards;
		public string desc;
    }
}
