/*
 * ScriptableObject asset that stores FunctionOpenAfterConfig rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FunctionOpenAfterConfigTbl : ScriptableObject
    {
        public List<FunctionOpenAfterConfig> data;
    }
}
