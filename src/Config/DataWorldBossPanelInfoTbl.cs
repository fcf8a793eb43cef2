/*
 * ScriptableObject asset that stores CfgWorldBossPanelInfo rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataWorldBossPanelInfoTbl : ScriptableObject
    {
        public List<CfgWorldBossPanelInfo> data;
    }
}
