using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    /// <summary>
    /// Asset root for LivenessRewardData rows.
    /// </summary>
    public class DataLivenessRewardTbl : ScriptableObject
    {
        public List<LivenessRewardData> data;
    }
}
