/*
 * ScriptableObject asset that holds FunctionIndexCfg rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FunctionIndexCfgTbl : ScriptableObject
    {
        public List<FunctionIndexCfg> data;
    }
}
