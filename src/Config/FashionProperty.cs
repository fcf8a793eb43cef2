/*
 * Serializable pair of a name string and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class FashionProperty
    {
		public string name;
		public int value;
    }
}
