/*
 * ScriptableObject asset that stores DataMountSkill rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataMountSkillTbl : ScriptableObject
    {
        public List<DataMountSkill> data;
    }
}
