/*
 * Serializable pair of a keyName string and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class ExtraType
    {
		public string keyName;
		public int value;
    }
}
