/*
 * ScriptableObject asset that stores LuckyExchange rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataLuckyExchangeTbl : ScriptableObject
    {
        public List<LuckyExchange> data;
    }
}
