/*
 * ScriptableObject asset that holds CfgTeamBossWave rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataTeamBossWaveTbl : ScriptableObject
    {
        public List<CfgTeamBossWave> data;
    }
}
