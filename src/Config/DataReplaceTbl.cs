/*
 * ScriptableObject asset that holds CfgReplace rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataReplaceTbl : ScriptableObject
    {
        public List<CfgReplace> data;
    }
}
