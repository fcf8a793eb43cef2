/*
 * Serializable add and percentage split, like EquipAttr, but holding EquipPropertyList entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class EquipAttrList
    {
		public List<EquipPropertyList> addProperty;
		public List<EquipPropertyList> percentageProperty;
    }
}
