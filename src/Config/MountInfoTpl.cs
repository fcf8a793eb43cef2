/*
 * Serialized mount level records: each gives resource ids, combat stats as min/max pairs, hit,
 * dodge, speed and timing values. Upgrade requirements are item id and count pairs, and next_level
 * refers to the following record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class MountInfoTpl:ScriptableObject
	{
		public List<MountInfoBase> tpls;
	}
	
	[Serializable]
	public class MountInfoBase
	{
		public int id;
		public string name;
		public int mount_level;
		public string panel_resource_id;
		public string scene_resouce_id;
		public string name_paint_resouce_id;
		public int fights;
		public int min_attack;
		public int max_attack;
		public int min_magic_attack;
		public int max_magic_attack;
		public int min_def;
		public int max_def;
		public int min_magic_def;
		public int max_magic_def;
		public int hit;
		public int dodge;
		public int speed;
		public int up_time;
		public int level;
		public MountUpgradeRequie[] up_cond;
		public int next_level;
	}
	
	[Serializable]
	public class MountUpgradeRequie
	{
		public int itemID;
		public int count;
	}
}
