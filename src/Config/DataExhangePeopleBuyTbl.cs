/*
 * ScriptableObject asset that stores CfgExhangePeopleBuy rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataExhangePeopleBuyTbl : ScriptableObject
    {
        public List<CfgExhangePeopleBuy> data;
    }
}
