/*
 * Serializable pair of a string count and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class CountType
    {
		public string count;
		public int value;
    }
}
