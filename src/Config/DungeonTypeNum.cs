/*
 * Serializable type, num and isBind ints, used by several of the dungeon classes here.
 */
using System;

namespace Config
{
    [Serializable]
    public class DungeonTypeNum
    {
		public int type;
		public int num;
		public int isBind;
    }
}
