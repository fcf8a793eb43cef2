/*
 * Asset listing per-map summary records for serialization: id, type, name, resource id, level and
 * an integer array named elem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class MapInfoTpl:ScriptableObject
	{
		public List<MapInfoBase> tpls;
	}
	
	[Serializable]
	public class MapInfoBase
	{
		public int id;
		public int type;
		public string name;
		public int res_id;
		public int lv;
		public int[] elem;
	}
}
