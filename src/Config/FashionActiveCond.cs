/*
 * Serializable pair of an int type and a string value.
 */
using System;

namespace Config
{
    [Serializable]
    public class FashionActiveCond
    {
		public int type;
		public string value;
    }
}
