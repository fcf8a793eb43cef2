/*
 * Serializable entry of itemId, num, goodBindType and percentage integers.
 */
using System;

namespace Config
{
    [Serializable]
    public class DropInfo
    {
		public int itemId;
		public int num;
		public int goodBindType;
		public int percentage;
    }
}
