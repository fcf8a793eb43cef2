/*
 * ScriptableObject asset that holds CfgFindBackReward rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FindBackRewardDataTbl : ScriptableObject
    {
        public List<CfgFindBackReward> data;
    }
}
