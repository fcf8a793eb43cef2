/*
 * ScriptableObject asset that holds LuckyExtra rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataLuckyExtraItemTbl : ScriptableObject
    {
        public List<LuckyExtra> data;
    }
}
