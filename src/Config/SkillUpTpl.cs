/*
 * Serialized skill upgrade steps: for a job and skill id, the level and cost needed and the next
 * skill id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class SkillUpTpl:ScriptableObject
	{
		public List<SkillUpBase> tpls;
	}
	
	[Serializable]
	public class SkillUpBase
	{
		public string job;
		public int skillID;
		public int upgradeLevel;
		public int cost;
		public int nextSkillID;
	}
}
