/*
 * ScriptableObject asset that stores DataStrenSuit rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataStrenSuitTbl : ScriptableObject
    {
        public List<DataStrenSuit> data;
    }
}
