/*
 * Serializable pair of int fields named time and times.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class DungeonTimeTimes
    {
		public int time;
		public int times;
    }
}
