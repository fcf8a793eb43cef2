/*
 * ScriptableObject asset that stores the DailyTaskFinish rows in its data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DailyTaskFinishTbl : ScriptableObject
    {
        public List<DailyTaskFinish> data;
    }
}
