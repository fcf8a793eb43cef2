/*
 * ScriptableObject asset that keeps CrossServiceBattleConfig rows in its data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class CrossServiceBattleConfigTbl : ScriptableObject
    {
        public List<CrossServiceBattleConfig> data;
    }
}
