/*
 * Serializable entry of function and name strings with an int count.
 */
using System;

namespace Config
{
    [Serializable]
    public class FunctionType
    {
		public string function;
		public string name;
		public int count;
    }
}
