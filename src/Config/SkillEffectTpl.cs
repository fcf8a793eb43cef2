/*
 * Serialized skill visual effect definitions: each sets a type, delay, move speed, hit-reaction
 * timing, resource id, bitmap flag, fms value, placement, layer, sound and description.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class SkillEffectTpl:ScriptableObject
	{
		public List<SkillEffectTplEntity> tpls;
	}
	
	[Serializable]
	public class SkillEffectTplEntity
	{
		public int id;
		public SkillEffectType type;
		public int delay_time;
		public int move_speed;
		public int play_beattack_time;
		public string res_id;
		public bool isbitmap;
		public int fms;
		public SkillEffectPosition position;
		public int layer;
		public string sound;
		public string description;
	}
}
