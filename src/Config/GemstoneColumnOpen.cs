/*
 * Serializable pair of an int key and an int value.
 */
using System;

namespace Config
{
    [Serializable]
    public class GemstoneColumnOpen
    {
		public int key;
		public int value;
    }
}
