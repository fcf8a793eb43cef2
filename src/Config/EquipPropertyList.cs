/*
 * Serializable pair of a propertyName string and an int propertyValue.
 */
using System;

namespace Config
{
    [Serializable]
    public class EquipPropertyList
    {
		public string propertyName;
		public int propertyValue;
    }
}
