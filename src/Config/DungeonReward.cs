/*
 * Serializable type, num and isBind ints; DungeonChallengecfg keeps lists of these as rewards.
 */
using System;

namespace Config
{
    [Serializable]
    public class DungeonReward
    {
		public int type;
		public int num;
		public int isBind;
    }
}
