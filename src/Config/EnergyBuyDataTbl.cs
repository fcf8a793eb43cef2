/*
 * ScriptableObject asset that stores EnergyBuy rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class EnergyBuyDataTbl : ScriptableObject
    {
        public List<EnergyBuy> data;
    }
}
