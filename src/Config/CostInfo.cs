/*
 * Serializable pair of integer fields, costType and costParam; DungeonTemplate keeps lists of
 * these.
 */
using System;

namespace Config
{
    [Serializable]
    public class CostInfo
    {
		public int costType;
		public int costParam;
    }
}
