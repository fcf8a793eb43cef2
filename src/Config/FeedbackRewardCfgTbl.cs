/*
 * ScriptableObject asset whose data list holds FbRewardCfg rows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FeedbackRewardCfgTbl : ScriptableObject
    {
        public List<FbRewardCfg> data;
    }
}
