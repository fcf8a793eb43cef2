using System;
using System.Collections.Generic;
using UnityEngine;


namespace Config
{
	public class SkillTpl : ScriptableObject
	{
		public List<SkillTplEntity> tpls;
	}
	
	//技能消耗类型
    public enum CostType
    {
		/// <summary>
		/// Members take implicit values from 0 in declaration order: None is 0 and
		/// MulistStarlightStone is 7. Reordering them changes stored values.
		/// </summary>
		None,
        /// <summary>
        /// 法力魔化
        /// </summary>
		MpMm,
        
        /// <summary>
        /// 道术魔化
        /// </summary>
		TaoistMm,
        
        /// <summary>
        /// 物理魔化
        /// </summary>
		AttackMm,
        
        /// <summary>
        /// 单体碎石
        /// </summary>
		SingeCraneStone,
        
        /// <summary>
        /// 群体碎石
        /// </summary>
		MultiCraneStone,
        
        /// <summary>
        /// 单体星光石
        /// </summary>
		SingeStarStone,
        
        /// <summary>
        /// 群体星光石
        /// </summary>
		MulistStarlightStone,   
    }
   
	[Serializable]
	public class SkillTplEntity
	{
		public int id;
		public int level;
		/// <summary>
		/// Same unnamed placeholder as buffs use.
		/// </summary>
		public string name = "未命名";
		public string desc;
		public string icon = string.Empty;
		public SkillType skillType;
		public CostType costType;
		public string cost;
		public int singTime;
		public int cdTime;

		public int attack_dis;

	}
	
}
