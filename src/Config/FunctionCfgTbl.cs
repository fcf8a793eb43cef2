/*
 * ScriptableObject asset that stores FunctionCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FunctionCfgTbl : ScriptableObject
    {
        public List<FunctionCfg> data;
    }
}
