/*
 * Serialized buff definitions: each has an id, attribute modifiers, a min/max range, level,
 * superposition, type and trigger enums and display data; name defaults to a fixed string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class SkillBuffTpl:ScriptableObject
	{
		public List<SkillBuffTplEntity> tpls;
	}
	
	[Serializable]
	public class SkillBuffTplEntity
	{
		public int id;
		public SkillBuffAttrib[] attrib;
		public int min;
		public int max;
		public string name = "未命名";
		public int unique_id;
		public int level;
		public int superposition;
		public SkillBuffType type;
		public SkillBuffTrigger trigger;
		public string resource_id;
		public bool display;
		public string description;
		
	}
	
	[Serializable]
	public class SkillBuffAttrib
	{
		/// <summary>
		/// Each modifier pairs an attribute with a float value and an integer percentage.
		/// </summary>
		public BuffAttr buffAttr;
		public VariantType variantType;
		public float value;
		public int percentage;
	}
}
