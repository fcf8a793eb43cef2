/*
 * ScriptableObject asset that stores DailyTaskDataCfg rows in one serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DailyTaskConfigDataTbl : ScriptableObject
    {
        public List<DailyTaskDataCfg> data;
    }
}
