/*
 * ScriptableObject asset that holds CfgPeopleBuy rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataPeopleBuyTbl : ScriptableObject
    {
        public List<CfgPeopleBuy> data;
    }
}
