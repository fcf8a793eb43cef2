/*
 * Serializable row of id and type ints, targetDesc and target strings, and a TypeNumIsbind reward
 * list.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FeedbackRewardCfg
    {
		public int id;
		public int type;
		public string targetDesc;
		public string target;
		public List<TypeNumIsbind> reward;
    }
}
