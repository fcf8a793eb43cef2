/*
 * Serializable DataStrenSuitTbl row with career, stren and color ints, an attr string, an
 * EquipAttr attracc and a SkillNum list.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DataStrenSuit
    {
		public int career;
		public int stren;
		public string attr;
		public EquipAttr attracc;
		public List<SkillNum> skill;
		public int color;
    }
}
