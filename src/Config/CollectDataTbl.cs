/*
 * Unity asset that stores the collectible rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class CollectDataTbl : ScriptableObject
    {
        public List<Collect> data;
    }
}
