/*
 * ScriptableObject asset that stores FuncCfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FuncCfgTbl : ScriptableObject
    {
        public List<FuncCfg> data;
    }
}
