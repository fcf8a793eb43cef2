/*
 * Serialized crafting recipe table: each entry names the goods produced and their quantity, a
 * money type and amount, up to three ingredient id and count pairs, and a probability.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;

namespace Config
{	
	public class CraftTpl: ScriptableObject
	{
		public List<CraftTplBase> tpls;
	}
	
	[Serializable]
	public class CraftTplBase
	{
		public int id;
		public int compose_goods_id;
		public int compose_num;
		public int cost_money_type;
		public int cost_money_num;
		public int cost_goods_one_id;
		public int cost_goods_one_num;
		public int cost_goods_two_id;
		public int cost_goods_two_num;
		public int cost_goods_three_id;
		public int cost_goods_three_num;
		public int probability;
	}
}
