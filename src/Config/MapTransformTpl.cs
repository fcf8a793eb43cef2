/*
 * Serialized map transfer points: each links an active rectangle to a target map id, name,
 * destination rectangle and resource id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Config
{
	public class MapTransformTpl:ScriptableObject
	{
		public List<MapTransformBase> tpls;
	}
	
	[Serializable]
	public class MapTransformBase
	{
		public int id;
		public Rect activeArea;
		public int targetMapID;
		public string targetMapName;
		public Rect  targetArea;
		public int targetResourceID;
	}
}
