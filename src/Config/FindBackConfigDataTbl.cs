/*
 * ScriptableObject asset that stores CfgFindBack rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FindBackConfigDataTbl : ScriptableObject
    {
        public List<CfgFindBack> data;
    }
}
