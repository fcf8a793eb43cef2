/*
 * Serializable split of PropertyList entries into add and percent lists.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class ExtraAttrAddPercent
    {
		public List<PropertyList> add;
		public List<PropertyList> percent;
    }
}
