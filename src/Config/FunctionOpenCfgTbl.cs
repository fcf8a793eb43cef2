/*
 * ScriptableObject asset that holds FunctionOpenCfg rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FunctionOpenCfgTbl : ScriptableObject
    {
        public List<FunctionOpenCfg> data;
    }
}
