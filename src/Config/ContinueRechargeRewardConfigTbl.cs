/*
 * ScriptableObject asset that stores ContinueRechargeRewardConfig rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class ContinueRechargeRewardConfigTbl : ScriptableObject
    {
        public List<ContinueRechargeRewardConfig> data;
    }
}
