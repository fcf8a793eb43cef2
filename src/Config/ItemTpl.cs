/*
 * Asset holding item template records for serialization; each InvBaseItem carries display, trade,
 * requirement, expiry and stacking fields plus a colour derived from quality.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;


namespace Config
{
	public class ItemTpl:ScriptableObject
	{
		public List<InvBaseItem> tpls;
	}
	
	[Serializable]
	public class InvBaseItem
	{
		public int itemid;
		public string name;
		public string description;
		public GameObject attachment;
		public int quality;
		public UIAtlas iconAtlas;
		public int type;
		public int subtype;
		public int sell_price;
		public int bindState;
		public int sellable;
		public int job;
		public int sex;
		public int level;
		public int expiretime;
		public int maxoverlap;
		public int suitid;
		public List<InvStat> stats = new List<InvStat>();
		
		public Color mcolor = Color.white;
		/// <summary>
		/// Maps quality 0-4 to white, green, blue, magenta and yellow, storing the result in
		/// mcolor; any other quality returns whatever mcolor already holds, white by default. For
		/// quality 2, the getter stores and returns Color.blue.
		/// </summary>
		public Color color
		{
			get
			{
				switch (quality)
				{
				case 0://white
					mcolor = Color.white;
					break;
				case 1://"green":
					mcolor = Color.green;
					break;
				case 2://"blue":
					mcolor = Color.blue;
					break;
				case 3://"magenta":
					mcolor = Color.magenta;
					break;
				case 4://"yellow":
					mcolor = Color.yellow;
					break;
				}
				return mcolor;
			}
		}
		
		/// <summary>
		/// Starts empty rather than null.
		/// </summary>
		public string iconName = string.Empty;
	}

	/// <summary>
	/// One stat of an item template; the templates list them and nothing reads them yet.
	/// </summary>
	[Serializable]
	public class InvStat
	{
	}
}
