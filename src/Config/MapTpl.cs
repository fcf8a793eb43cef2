/*
 * Serialized map definitions. Each MapBase holds initial, revival and safe-area regions given as
 * corner pairs, a PK mode, option flags, entry requirements and costs, and begin, end and reset
 * times. It also lists event ids and banned skills and goods. Nested enums type the requirement,
 * cost and time records.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Config
{
	public class MapTpl:ScriptableObject
	{
		public List<MapBase> tpls;
	}
	
	/// <summary>
	/// A region given by two corners, left-up and right-down.
	/// </summary>
	[Serializable]
	public class MapPos
	{
		public Vector2 leftup;
		public Vector2 rightdown;
	}
	
	[Serializable]
	public class MapBase
	{
		public int id;
		public int type;
		public string name;
		public int mask_id;
		public int lv;
	  	public MapPos init_positions;
		public MapPos releave_positions;
		public MapPos safe_area;
		public bool person;
    	public bool monster;
		public int max_person;
		public PKMODE pk_mode;
		public enum PKMODE
		{
			None = 0,
			Default = 1,
			Peace = 2,
			Team = 3,
			Guild = 4,
			GoodEvil = 5,
			All = 6,
		};
		public bool protect_rook;
		public bool option_mount;
		public bool option_rel;
		public int drop_recover_time;
		
		public bool die_drop_equip;
		public bool monster_across_monster;
		
		/// <summary>
		/// List fields start as empty lists, so an entry built in code without conditions, costs or
		/// times holds empty lists rather than null.
		/// </summary>
		public List<EnterRequire> enter_conds = new List<EnterRequire>();
		
		public List<EnterCost> enter_costs = new List<EnterCost>();
		
		public List<MapTime> begin_times = new List<MapTime>();
		public List<MapTime> end_times = new List<MapTime>();
		
		public List<int> eventIDs = new List<int>();
		
		public List<MapTime> reset_times = new List<MapTime>();
		
		public List<int> ban_skills = new List<int>();
		public List<int> ban_goodslist = new List<int>();
	}
	
	[Serializable]
	public class EnterRequire
	{
		/// <summary>
		/// type, from MapRequire, decides which kind of requirement this is: level, money or item.
		/// </summary>
		public MapRequire type;
		public int id;
		public int value;
		public enum MapRequire
		{
			None= 0,
			LEVEL = 1,
			MONEY=2,
			ITEM=3
		}
	}
	
	[Serializable]
	public class EnterCost
	{
		public MapCost type;
		public int id;
		public int value;
		
		public  enum MapCost
		{
			None = 0,
			MONEY = 1,
			ITEM = 2
		}
	}
	
	/// <summary>
	/// Carries every date and time field at once; type, from TimeType, tags the entry as daily,
	/// weekly, monthly, interval or fixed.
	/// </summary>
	[Serializable]
	public class MapTime
	{
		public TimeType type;
		public int hour;
		public int min;
		public int second;
		public int week;
		public int month;
		public int day;
		public int value;
	
		public enum TimeType
		{
			None = 0,
			day = 1,
			week = 2,
			month = 3,
			interval = 4,
			fix = 5
		}
	} 
}
