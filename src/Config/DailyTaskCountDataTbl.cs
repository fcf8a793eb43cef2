/*
 * ScriptableObject asset that holds the DailyTaskCount rows as one list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DailyTaskCountDataTbl : ScriptableObject
    {
        public List<DailyTaskCount> data;
    }
}
