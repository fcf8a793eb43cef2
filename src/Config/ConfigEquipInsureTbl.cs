/*
 * Unity asset that stores the equipment insure config rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ConfigEquipInsureTbl : ScriptableObject
    {
        public List<EquipInsureConfig> data;
    }
}
