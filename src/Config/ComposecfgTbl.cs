/*
 * Unity asset that stores the compose recipe rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ComposecfgTbl : ScriptableObject
    {
        public List<Composecfg> data;
    }
}
