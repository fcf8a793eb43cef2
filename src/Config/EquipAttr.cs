/*
 * Serializable split of PropertyList entries into addProperty and percentageProperty lists.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EquipAttr
    {
		public List<PropertyList> addProperty;
		public List<PropertyList> percentageProperty;
    }
}
