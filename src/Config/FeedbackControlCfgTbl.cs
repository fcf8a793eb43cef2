/*
 * ScriptableObject asset that stores FeedbackControlCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FeedbackControlCfgTbl : ScriptableObject
    {
        public List<FeedbackControlCfg> data;
    }
}
