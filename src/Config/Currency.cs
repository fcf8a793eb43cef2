/*
 * Serializable pair of a string type and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class Currency
    {
		public string type;
		public int value;
    }
}
