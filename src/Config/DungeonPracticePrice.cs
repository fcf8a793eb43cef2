/*
 * Serializable pair of a valType string and an int val.
 */
using System;

namespace Config
{
    [Serializable]
    public class DungeonPracticePrice
    {
		public string valType;
		public int val;
    }
}
