/*
 * ScriptableObject asset that stores Evolutioncfg rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class EvolutioncfgTbl : ScriptableObject
    {
        public List<Evolutioncfg> data;
    }
}
