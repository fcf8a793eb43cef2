/*
 * Unity ScriptableObject asset that keeps ContinueRechargeConfig rows in its data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class ContinueRechargeConfigTbl : ScriptableObject
    {
        public List<ContinueRechargeConfig> data;
    }
}
