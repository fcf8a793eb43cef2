/*
 * Asset holding monster templates for serialization, each with an id, name and level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Config
{
	public class MonsterTpl:ScriptableObject
	{
		public List<MonsterBase> tpls;
	}
		
	[Serializable]
	public class MonsterBase
	{
		public int monsterID;
		public string name;
		public int lv;
		
	}
}
