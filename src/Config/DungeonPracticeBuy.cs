/*
 * Serializable entry that pairs an id with a DungeonPracticePrice.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class DungeonPracticeBuy
    {
		public int id;
		public DungeonPracticePrice price;
    }
}
