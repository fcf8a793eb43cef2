/*
 * ScriptableObject asset that holds FashionData rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataFashionTbl : ScriptableObject
    {
        public List<FashionData> data;
    }
}
