/*
 * Serializable pair of a string type and an int num.
 */
using System;

namespace Config
{
    [Serializable]
    public class CurNum
    {
		public string type;
		public int num;
    }
}
