/*
 * Serializable wrapper around a FashionActiveCond list, so that FashionData can hold a list of
 * such lists.
 */
using System;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FashionActiveConds
    {
		public List<FashionActiveCond> actives;
    }
}
