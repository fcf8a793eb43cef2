/*
 * Serializable pair of a string type and an int value; EffectValue keeps lists of these.
 */
using System;

namespace Config
{
    [Serializable]
    public class CountTypeSuit
    {
		public string type;
		public int value;
    }
}
