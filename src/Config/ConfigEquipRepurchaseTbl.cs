/*
 * Unity asset that stores the equipment repurchase config rows as one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    public class ConfigEquipRepurchaseTbl : ScriptableObject
    {
        public List<EquipEquipRepurchaseConfig> data;
    }
}
