/*
 * Unity asset that stores the clash count rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ClashcountcfgTbl : ScriptableObject
    {
        public List<Clashcountcfg> data;
    }
}
