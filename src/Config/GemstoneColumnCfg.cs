/*
 * Serializable column int paired with a list of GemstoneColumnOpen key and value entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class GemstoneColumnCfg
    {
		public int column;
		public List<GemstoneColumnOpen> open;
    }
}
