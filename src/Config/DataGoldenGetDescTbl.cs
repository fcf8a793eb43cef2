/*
 * ScriptableObject asset whose data is a plain list of strings.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataGoldenGetDescTbl : ScriptableObject
    {
        public List<string> data;
    }
}
