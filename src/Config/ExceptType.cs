/*
 * Serializable pairing of a type string with a list of integers.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class ExceptType
    {
		public string type;
		public List<int> list;
    }
}
