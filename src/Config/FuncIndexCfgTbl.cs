/*
 * ScriptableObject asset that holds FuncIndexCfg rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FuncIndexCfgTbl : ScriptableObject
    {
        public List<FuncIndexCfg> data;
    }
}
