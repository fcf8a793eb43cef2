/*
 * ScriptableObject asset whose data is a plain list of integers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DailyTaskStarDataTbl : ScriptableObject
    {
        public List<int> data;
    }
}
