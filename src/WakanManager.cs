/*
 * Singleton that loads the wakan table and, for a given wakan level, copies the next row's upgrade
 * conditions and costs and the given row's attributes into public fields. Init must run before
 * GetWakanDataByWakanLV. IsAllowPlayerUpgradeWakanLV and getStringAtt only read what that call
 * last filled in. The upgrade response is relayed to the UI as the "WAKAN_UpgradeLV_Result" event
 * carrying the server's result.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using Config;
public class WakanManager
{
	/// <summary>
	/// Created eagerly by the static initializer and shared through instance.
	/// </summary>
	private static WakanManager _instance = new WakanManager();
	public static WakanManager instance
	{
		get
		{
			return _instance;
		}
	}
	
	
	private WakanTbl _wakanTBL = null;
	private List<WakanTemplate> _wakanList = null;
	
	/// <summary>
	/// Attribute name to value, filled by GetWakanDataByWakanLV. Entries are overwritten but never
	/// removed, so keys set for an earlier level stay.
	/// </summary>
	public Dictionary<string, int> Att = new Dictionary<string, int>();
	
	/// <summary>
	/// Requirements for reaching the next level; all four are -1 when the given level is the
	/// maximum.
	/// </summary>
	public int upLVCond_playerLV = 0;
	public int upLVCond_wakanLV = 0;
	public int upLVCond_wakanValue = 0;
	public int upLVCond_coins = 0;
	
	/// <summary>
	/// Costs of the next level; both are -1 at the maximum level.
	/// </summary>
	public int nextLV_wakanValue = 0;
	public int nextLV_coinValue = 0;
	
	/// <summary>
	/// Filled from the attributes of the row for the level passed in, not from the next row.
	/// </summary>
	public int nextLVAware_hp_max = 0;
	public int nextLVAware_mp_max = 0;
	public int nextLVAware_pd_min = 0;
	public int nextLVAware_pd_max = 0;
	public int nextLVAware_md_min = 0;
	public int nextLVAware_md_max = 0;
	
	/// <summary>
	/// Level of the table's last row, set on each GetWakanDataByWakanLV call.
	/// </summary>
	public int wakanLV_Max = 0;
	
	/// <summary>
	/// Each line appears only when its keys exist, and range lines need both keys. type picks one
	/// attack line: 100, 200 or 300; any other value omits attack. Each line ends with a newline.
	/// </summary>
	public string getStringAtt(int type)
	{
		string text = string.Empty;
		string temp = string.Empty;
		if(Att.ContainsKey("hp_lim"))
		{		
			text += "血量:"+Att["hp_lim"].ToString()+"\n";
		}
		if(Att.ContainsKey("mp_lim"))
		{	
			text += "蓝量:"+Att["mp_lim"].ToString()+"\n";
		}
		if(type == 100)
		{
			if(Att.ContainsKey("min_attack") && Att.ContainsKey("max_attack"))
			{	
				temp = "物攻:"+Att["min_attack"].ToString()+"-"+Att["max_attack"].ToString()+"\n";
				text += temp;
			}
		}
		else if(type == 200)
		{
			if(Att.ContainsKey("min_magic_attack") && Att.ContainsKey("max_magic_attack"))
			{	
				temp = "魔攻:"+Att["min_magic_attack"].ToString()+"-"+Att["max_magic_attack"].ToString()+"\n";
				text += temp;
			}
		}
		else if(type == 300)
		{
			if(Att.ContainsKey("min_taoist_attack") && Att.ContainsKey("max_taoist_attack"))
			{	
				temp = "道攻:"+Att["min_taoist_attack"].ToString()+"-"+Att["max_taoist_attack"].ToString()+"\n";
				text += temp;
			}
		}
		if(Att.ContainsKey("min_def") && Att.ContainsKey("max_def"))
		{	
			temp = "物防:"+Att["min_def"].ToString()+"-"+Att["max_def"].ToString()+"\n";
			text += temp;
		}
		if(Att.ContainsKey("min_magic_def") && Att.ContainsKey("max_magic_def"))
		{	
			temp = "魔防:"+Att["min_magic_def"].ToString()+"-"+Att["max_magic_def"].ToString()+"\n";
			text += temp;
		}
		if(Att.ContainsKey("curse_value"))
		{	
			text += "诅咒值:"+Att["curse_value"].ToString()+"\n";
		}
		if(Att.ContainsKey("luckly_value"))
		{	
			text += "幸运值:"+Att["luckly_value"].ToString()+"\n";
		}
		if(Att.ContainsKey("hp_speed"))
		{	
			text += "血量恢复速度:"+Att["hp_speed"].ToString()+"\n";
		}
		if(Att.ContainsKey("mp_speed"))
		{	
			text += "魔法恢复速度:"+Att["mp_speed"].ToString()+"\n";
		}
		if(Att.ContainsKey("sacred_damage"))
		{	
			text += "神圣伤害:"+Att["sacred_damage"].ToString()+"\n";
		}
		if(Att.ContainsKey("mitigate_damage"))
		{	
			text += "神圣防御:"+Att["mitigate_damage"].ToString()+"\n";
		}
		if(Att.ContainsKey("crit_ratio"))
		{	
			text += "暴击值:"+Att["crit_ratio"].ToString()+"\n";
		}
		if(Att.ContainsKey("crit_resist"))
		{	
			text += "暴击抗性:"+Att["crit_resist"].ToString()+"\n";
		}
		if(Att.ContainsKey("hit"))
		{	
			text += "命中值:"+Att["hit"].ToString()+"\n";
		}
		if(Att.ContainsKey("dodge"))
		{	
			text += "闪避值:"+Att["dodge"].ToString()+"\n";
		}
		if(Att.ContainsKey("att_speed"))
		{	
			text += "攻击速度:"+Att["att_speed"].ToString()+"\n";
		}
		return text;
	}
	
	public void Init()
	{
		_wakanTBL = DataManager.instance.GetData<WakanTbl>(ResConfig.TPL_WAKAN);
		
		InitWakanData();
		
		// Registers under the PLAYER_UP_WAKAN_REQ message type.
		ProtocolManager.instance.AddProtocolListener((int)MessageType.PLAYER_UP_WAKAN_REQ, ReceiveUpgradeWakanResult);
	}
	
	private void ReceiveUpgradeWakanResult(params object[] args)
	{
		PlayerUpWakanResp resp = args[1] as PlayerUpWakanResp;
		EventManager.instance.DispatchEvent(EventManager.instance, "WAKAN_UpgradeLV_Result", resp.result);
	}
	
	private void InitWakanData()
	{
		// Shares the table's list reference rather than copying it.
		_wakanList = _wakanTBL.data;
	}
	
	public void GetWakanDataByWakanLV(int wakanLv)
	{
		// wakanLv is 1-based: row wakanLv - 1 is the current level and row wakanLv supplies the
		// next level's data. For example, wakanLv 3 reads conditions from index 3 and attributes
		// from index 2. Values outside 1..Count throw.
		WakanTemplate temp = _wakanList[wakanLv - 1];
		wakanLV_Max = _wakanList[_wakanList.Count - 1].level;
		// The next row is read only while the current level is below the last row's level.
		if (temp.level < wakanLV_Max)
		{
			foreach (UpConds conds in _wakanList[wakanLv].conds)
			{
				// Condition codes 1–4 fill the four fields and other codes are ignored. A field
				// with no matching code keeps its previous value.
				switch (conds.cond)
				{
				case 1:
					upLVCond_wakanValue = conds.value;
					break;
				case 2:
					upLVCond_wakanLV = conds.value;
					break;
				case 3:
					upLVCond_playerLV = conds.value;
					break;
				case 4:
					upLVCond_coins = conds.value;
					break;
				}
			}
		}
		else
		{
			upLVCond_wakanValue = -1;
			upLVCond_wakanLV = -1;
			upLVCond_playerLV = -1;
			upLVCond_coins = -1;
		}
		
		if (temp.level < wakanLV_Max)
		{
			foreach (UpCosts costs in _wakanList[wakanLv].costs)
			{
				// Only cost codes 1 and 4 are read; the other cost fields keep their previous
				// values.
				switch (costs.cost)
				{
				case 1:
					nextLV_wakanValue = costs.value;
					break;
				case 4:
					nextLV_coinValue = costs.value;
					break;
				}
			}
		}
		else
		{
			nextLV_wakanValue = -1;
			nextLV_coinValue = -1;
		}
		
		foreach (AttrsData attr in temp.attrs.add)
		{
			Att[attr.fightName] = attr.fightValue;
			switch (attr.fightName)
			{
			case "hp_lim":
				nextLVAware_hp_max = attr.fightValue;
				break;
			case "mp_lim":
				nextLVAware_mp_max = attr.fightValue;
				break;
			case "min_def":
				nextLVAware_pd_min = attr.fightValue;
				break;
			case "max_def":
				nextLVAware_pd_max = attr.fightValue;
				break;
			case "min_magic_def":
				nextLVAware_md_min = attr.fightValue;
				break;
			case "max_magic_def":
				nextLVAware_md_max = attr.fightValue;
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// The player must be below the table's maximum and meet the level, wakan-level and wakan-value
	/// conditions. Coins are not checked. Before any GetWakanDataByWakanLV call, wakanLV_Max is 0,
	/// so this returns false.
	/// </summary>
	public bool IsAllowPlayerUpgradeWakanLV()
	{
		bool isAllow = false;
		if (PlayerManager.me.wakan_level < wakanLV_Max)
		{
			if (PlayerManager.me.lv >= upLVCond_playerLV)
			{
				if (PlayerManager.me.wakan_level >= upLVCond_wakanLV)
				{
					if (PlayerManager.me.wakan_value >= upLVCond_wakanValue)
					{
						isAllow = true;
					}
				}
			}
		}
		return isAllow;
	}
}
