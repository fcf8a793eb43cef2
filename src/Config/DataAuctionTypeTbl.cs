/*
 * ScriptableObject asset whose data is a bare list of integers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataAuctionTypeTbl : ScriptableObject
    {
        public List<int> data;
    }
}
