/*
 * Wraps one inventory entry, either a server GoodsInfoList record or a bare config id with a
 * location and count, and derives display, sorting and scoring data from its Goodscfg. The id
 * constructors resolve the config at once, while the record constructor leaves it to itemcfg,
 * which looks it up from goods_id on first read. Slot and luck read the server record instead of
 * the config.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetProtocol;
using Config;

[Serializable]
public class InvGameItem
{
	/// <summary>
	/// NONE and CAREER_UNLIMITED share 0, so both names stand for the same value.
	/// </summary>
	public enum RequireJob : int
	{
		NONE	= 0,
		CAREER_UNLIMITED= 0,
		CAREER_WARRIOR	= 100,
		CAREER_MAGE 	= 200,
		CAREER_TAOIST 	= 300,
		
		_LastNotUse = 301,
	}
	/// <summary>
	/// The slot property converts server location codes into these sockets.
	/// </summary>
	public enum Slot : int
	{
		None = 0,
		Weapon,
		Helmet,
		Body,
		Medal,
		Necklace,
		Ring1,
		Ring2,
		Bracelet1,
		Bracelet2,
		SpecialRing,
		Gem1,
		Gem2,
		Gem3,
		Gem4,
		Gem5,
		Mount1,
		Mount2,
		Mount3,
		Mount4,
		_LastDoNotUse,
	}
	
	public	NetProtocol.GoodsInfoList			miteminfo;                           	
	Goodscfg							mitemcfg = null; 
	bool				mIsActive;
	RequireJob			mRJ = RequireJob.NONE;
	Slot				mslot = Slot.None;
	long				mluck = 0;
	public Color		mcolor = Color.white;
	public short		location;			// 位置
	public short		total;				// 数量
	public  int			overtotal;	//超过背包格子数的物品临时放在这里	
	/// <summary>
	/// Cached sort keys; both are recomputed on every read.
	/// </summary>
	long				mSortNum = 0;
	long				msSkillupSortNum=0;//技能升级专用排序
	public bool 		isChoose=false; 

	/// <summary>
	/// The config stays null until itemcfg is first read.
	/// </summary>
	public InvGameItem(NetProtocol.GoodsInfoList info)
	{
		miteminfo = info;
		location=miteminfo.location;
		total=miteminfo.total;
		// 背包道具    
	}
	/// <summary>
	/// No server record is kept, so luck returns 0; an unknown id is logged and given the manager's
	/// default config.
	/// </summary>
	public	InvGameItem(long id,short loc = 0,short num = 0)
	{
		Goodscfg item = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(id);            
		location  = loc;
		total = num;        
		if (item == null)
		{
			DaltaVo.LogError("no item cfg:" + id);
			item = ManagerTemplate<ItemManager>.instance.DefaultCfg();
		}
            mitemcfg = item;
		location = loc;
		total  = num;			
	}
	public	InvGameItem(long id,short loc,short num,int overnum)
	{
		overtotal=overnum;
		Goodscfg item = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(id);
		location  = loc;
		total = num;
		if (item == null)
		{
			DaltaVo.LogError("no item cfg:" + id);
			item = ManagerTemplate<ItemManager>.instance.DefaultCfg();
		}
		mitemcfg = item;
		location = loc;
		total  = num;	
	}
	
	public bool getIsActive()
	{
		
		return mIsActive;
	}
	
	public void SetIsActive(bool isAct)
	{
		mIsActive = isAct;
	}
	
	/// <summary>
	/// Looked up once from the record's goods_id and kept afterwards.
	/// </summary>
	public Goodscfg itemcfg
	{
		get
		{
			if(mitemcfg == null)
			{
				mitemcfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(miteminfo.goods_id);
			}
			return mitemcfg;
		}
	}
	
	public RequireJob requireJob
	{
		get
		{
			mRJ = (RequireJob)itemcfg.career;
			return mRJ;
		}
	}	
	
	public Slot slot
	{
		get
		{
			// Any location not listed leaves mslot at its previous value, None on a fresh item.
			switch(miteminfo.location)
			{				
				case (int)GoodsLocation.EQUIPMENT_WEAPON:
					mslot = Slot.Weapon;
					break;
				case (int)GoodsLocation.EQUIPMENT_HELMET:
					mslot = Slot.Helmet;
					break;
				case (int)GoodsLocation.EQUIPMENT_ARMOR:
					mslot = Slot.Body;
					break;
				case (int)GoodsLocation.EQUIPMENT_MEDAL:
					mslot = Slot.Medal;
					break;
				case (int)GoodsLocation.EQUIPMENT_NECKLACE:
					mslot = Slot.Necklace;
					break;
				case (int)GoodsLocation.EQUIPMENT_RING_LEFT:
					mslot = Slot.Bracelet1;  //左戒指
					break;
				case (int)GoodsLocation.EQUIPMENT_RING_RIGHT:
					mslot = Slot.Bracelet2;  // 右戒指
					break;
				case (int)GoodsLocation.EQUIPMENT_BRACELET_LEFT:
					mslot = Slot.Ring1;    // 左手镯
					break;
				case (int)GoodsLocation.EQUIPMENT_BRACELET_RIGHT:
					mslot = Slot.Ring2; // 右手镯
					break;
				case (int)GoodsLocation.EQUIPMENT_SPECIAL_RING:
					mslot = Slot.SpecialRing;  // 特殊戒指
					break;
				case (int)GoodsLocation.GEM_P_ATK:
					mslot = Slot.Gem1;
					break;
				case (int)GoodsLocation.GEM_M_ATK:
					mslot = Slot.Gem2;
					break;
				case (int)GoodsLocation.GEM_SPELL_ATK:
					mslot = Slot.Gem3;
					break;
				case (int)GoodsLocation.GEM_P_DEF:
					mslot = Slot.Gem4;
					break;
				case (int)GoodsLocation.GEM_M_DEF:
					mslot = Slot.Gem5;
					break;
				case (int)GoodsLocation.MOUNT_EQUIPMENT_HORSE_1:
					mslot = Slot.Mount1;
					break;
				case (int)GoodsLocation.MOUNT_EQUIPMENT_HORSE_2:
					mslot = Slot.Mount2;
					break;
				case (int)GoodsLocation.MOUNT_EQUIPMENT_HORSE_3:
					mslot = Slot.Mount3;
					break;
				case (int)GoodsLocation.MOUNT_EQUIPMENT_NEIGONG:
					mslot = Slot.Mount4;
					break;
			}
			return mslot;
		}
	}	
	
	/// <summary>
	/// Bracelets and rings allow two, matching the paired slots; every other subtype allows one.
	/// </summary>
	public int CanEquipNum
	{
		get 
		{
			int can=0;
			switch(itemcfg.subtype)
			{
			case (int)GoodsSubType.ACCESSORIES_BRACELET:
				can=2;
				break;
			case (int)GoodsSubType.ACCESSORIES_RING:
				can=2;
				break;
			default:
				can=1;
				break;				
			}
			return can;
		}
	}
	
	public Color color
	{
		get
		{
			mcolor=GetColor(itemcfg);
			return mcolor;
		}
	}

	public string colorsprite
	{
		get
		{
			return GetColorSprite(itemcfg);
		}
	}
	
	public	static	Color GetColor(Goodscfg itemcfg)
	{
		// Tiers outside 0 to 4 fall back to white, the same as tier 0.
		switch (itemcfg.color)
		{
			case 0: return Color.white;
			case 1: return new Color(0, 1, 0);
			case 2: return new Color(0, 0.59f, 1);
			case 3: return new Color(1, 0, 1);
			case 4: return new Color(1, 0.51f, 0);
		}
		return Color.white;			
	}
	
	public static string GetColorSprite(Goodscfg cfg)
	{
		// Tiers outside 0 to 4 return a single space as the sprite name.
		string spr=" ";
		switch(cfg.color)
		{
		case 0: spr= "GG_TB_001"; break;
		case 1: spr= "GG_TB_002";break;
		case 2: spr= "GG_TB_003";break;
		case 3: spr= "GG_TB_004";break;
		case 4: spr= "GG_TB_005";break;			
		}
		return spr;					
	}  
	public static string GetColorNameBG(Goodscfg cfg)
	{
		// Same tier lookup for the tooltip name background.
		string spr=" ";
		switch(cfg.color)
		{
		case 0: spr= "TIPS_BJ_09"; break;
		case 1: spr= "TIPS_BJ_07";break;
		case 2: spr= "TIPS_BJ_05";break;
		case 3: spr= "TIPS_BJ_08";break;
		case 4: spr= "TIPS_BJ_06";break;			
		}
		return spr;					
	}  	
	
	/// <summary>
	/// 幸运属性
	/// </summary>
	public long luck
	{
		get
		{
			mluck = 0;
			if(miteminfo != null)
			{
				// The list copy exists only to use FindIndex; the first luck entry wins, and 0 is
				// returned when there is no record or no such entry.
				List<NetProtocol.GoodsPropertyList> _list = new List<NetProtocol.GoodsPropertyList>(miteminfo.property_list);
				int n = _list.FindIndex(e => {return e.key == GoodsPropertyKey.JS_GOODS_LUCK;});
				if(n != -1)
				{
					mluck = _list[n].value;
				}
			}

			return mluck;
		}
	}		
	
	
	/// <summary>
	/// 自动背包按职业、品质、等级排序
	/// </summary>
	public long SortNum
	{
		get
		{
			// Ids shorter than six digits sort as 0; otherwise characters 4 to 6 are parsed, e.g.
			// id 100203 gives 203.
			string s=itemcfg.id.ToString();
			if(s.Length<6)
			{
				mSortNum=0;
				return mSortNum;
			}
			string _strsort=s.Substring(3,3);
			long _longsort=long.Parse(_strsort);
			int _careerType=1;
			if(itemcfg.career==PlayerManager.me.career)
			{
				_careerType=2;
			}
			// Powers of ten stack the fields so each one outranks all below it: career match (2
			// for the player's career, else 1), career code, color+1, level+1, then the three id
			// digits.
			mSortNum = (long)(_careerType*Math.Pow(10,16)+itemcfg.career*Math.Pow(10,12)+(itemcfg.color+1)*Math.Pow(10,10)+(itemcfg.level+1)*Math.Pow(10,5)+_longsort);
			return mSortNum;
		}
	}
	/// <summary>
	/// 技能升级界面的排序规则
	/// </summary>
	public long SkillupSortNum
	{
		get
		{
			// Level outranks color here: level 30 and color 2 give 31*10^5 + 3*10^4 = 3,130,000.
			msSkillupSortNum=(long)((itemcfg.level+1)*Math.Pow(10,5)+(itemcfg.color+1)*Math.Pow(10,4));
			return msSkillupSortNum;
		}
	}	
	
	/// <summary>
	/// 装备评分.
	/// </summary>
	public int score
	{
		get
		{
			// Only equipment and fairy formation types are scored, through ItemManager's server
			// power truncated to int; all others score 0.
			if(itemcfg.type != (int)GoodsType.EQUIPMENT_TYPE && itemcfg.type != (int)GoodsType.FAIRY_FORMATION_TYPE)
			{
				return 0;
			}
			else
			{
				return (int)ManagerTemplate<ItemManager>.instance.CalEquipServerPower(this, false);
			}
		}
	}
	
}
