/*
 * Serializable skillId and effectType pair that carries a list of CountTypeSuit values.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EffectValue
    {
		public int skillId;
		public string effectType;
		public List<CountTypeSuit> value;
    }
}
