/*
 * ScriptableObject asset that stores ExpTemplate rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class ExpTemplateTbl : ScriptableObject
    {
        public List<ExpTemplate> data;
    }
}
