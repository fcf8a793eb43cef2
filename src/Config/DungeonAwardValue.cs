/*
 * Serializable pair of a valueType string and an int value; DungeonTemplate keeps three lists of
 * these.
 */
using System;

namespace Config
{
    [Serializable]
    public class DungeonAwardValue
    {
		public string valueType;
		public int value;
    }
}
