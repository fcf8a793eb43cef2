/*
 * ScriptableObject asset that holds RandomEventData rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataRandomEventTbl : ScriptableObject
    {
        public List<RandomEventData> data;
    }
}
