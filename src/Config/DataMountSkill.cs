/*
 * Serializable row stored by DataMountSkillTbl, in which stage, lv and career ints sit beside name
 * and resource strings, a MountConditionType, separate bindGold and gold int lists, and lists of
 * attribute, material, times-limit, shown-attribute and active-skill entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DataMountSkill
    {
		public int stage;
		public int lv;
		public int career;
		public string name;
		public MountConditionType condition;
		public List<PropertyMountSkill> attr;
		public List<int> bindGold;
		public List<int> gold;
		public string pannelResId;
		public string proOneDes;
		public List<MountSkillGoodsList> materialId;
		public List<MountTimesType> timesLimit;
		public List<MountSkillShowData> showAttr;
		public List<MountSkillType> activeSkill;
		public string skillRes;
		public string skillDes;
    }
}
