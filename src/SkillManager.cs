/*
 * Keeps the client's copy of the player's skills. On init it loads the skill, skill-upgrade and
 * skill-group config tables and subscribes to the network replies. When a hero-info event fires,
 * it requests the skill list. The reply rebuilds the owned-skill map keyed by pos_id and the
 * equipped map keyed by slot, preloads effect animations, and raises events for newly learned or
 * newly equipped skills. The remaining methods look skills up in those maps and scan the config
 * tables, so OnInit must have loaded the tables before they are called.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;
using PrireLin.Pool;
using NetProtocol;
using AniHelper;
using System;
using System.Linq;


public class SkillManager : ManagerTemplate<SkillManager>
{
	NetProtocol.GetSkillListResp playerSkill;
	/// <summary>
	/// Owned skills keyed by SkillInfo.pos_id; list and refresh replies replace entries but nothing
	/// here removes them.
	/// </summary>
	private Dictionary<int, GameSkill> ownskills = new Dictionary<int, GameSkill>();
	/// <summary>
	/// Equipped skills keyed by slot position_id, rebuilt from scratch on every successful list
	/// reply.
	/// </summary>
	private Dictionary<int, GameSkill> setskills = new Dictionary<int, GameSkill>();
	private List<SkillPositions> setskillpostlist = new List<SkillPositions>();
	/// <summary>
	/// Equipped skills seen so far, keyed by slot, kept across replies so a skill that was not
	/// equipped before can be detected.
	/// </summary>
	private Dictionary<int, GameSkill> oldsetskills = new Dictionary<int, GameSkill>();
	/// <summary>
	/// Used as a set of effect names (key equals value) whose animations have already been
	/// requested.
	/// </summary>
	public Dictionary<string, string> SkillEffectAsset = new Dictionary<string, string>();
	public GameSkill tempSkill;
	public GameSkill selectedSkill;

	Config.SkillcfgTbl _sktpl;
	Config.SkillupcfgTbl _skuptpl;
	Config.SkillGroupTbl _skgrouptpl;
	
	public Dictionary<int, GameSkill> OwnSkills { get { return ownskills; } }
	public Dictionary<int, GameSkill> SetSkills { get { return setskills; } }

	protected override void OnInit()
	{
		_sktpl = ManagerTemplate<DataManager>.instance.GetData<Config.SkillcfgTbl>(ResConfig.TPL_SKILL);
		if (_sktpl == null)
			DaltaVo.LogError("Error: Lost skill template." , string.Empty);

		_skuptpl = ManagerTemplate<DataManager>.instance.GetData<Config.SkillupcfgTbl>(ResConfig.TPL_SKILLUP);
		if (_skuptpl == null)
			DaltaVo.LogError("Error: Lost skill up template" , string.Empty);

		_skgrouptpl = ManagerTemplate<DataManager>.instance.GetData<Config.SkillGroupTbl>(ResConfig.TPL_SKILL_GROUP);
		
		// Message 14000 carries the skill list, 14003 upgrades and 14002 single-skill refreshes;
		// OnDispose removes the same handlers.
		EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", GetSkillList);
		ProtocolManager.instance.AddProtocolListener(14000, _OnGetSkillListComplete);
		ProtocolManager.instance.AddProtocolListener(14003, _OnUpgradeSkill);
		ProtocolManager.instance.AddProtocolListener(14002, _OnSkillRefresh);
	}

	protected override void OnDispose()
	{
		EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", GetSkillList);
		ProtocolManager.instance.RemoveProtocolListener(14000, _OnGetSkillListComplete);
		ProtocolManager.instance.RemoveProtocolListener(14003, _OnUpgradeSkill);
		ProtocolManager.instance.RemoveProtocolListener(14002, _OnSkillRefresh);
	}

	void GetSkillList(params object[] args)
	{
		// Sends no body; the reply arrives through the 14000 listener in _OnGetSkillListComplete.
		ProtocolManager.instance.SendMessage(14000, null);
	}

	void _OnGetSkillListComplete(params object[] args)
	{
		// args[0] is the result code, where 0 means success; args[1] is the response object.
		if ((int)args[0] == 0) {
			playerSkill = args[1] as NetProtocol.GetSkillListResp;
            foreach (SkillInfo var in playerSkill.skills) {

				if (var != null) {

					GameSkill newSkill = new GameSkill(var);
					if (!OwnSkills.ContainsKey(var.pos_id)) {
						OwnSkills.Add(var.pos_id, newSkill);
					} else {
						GameSkill tempSkill = OwnSkills[var.pos_id];
						// A status change from 2 to 1 (IsSkillActive treats 1 as active) on the
						// same pos_id raises SKILL_LEARN_NEW_SKILL before the entry is replaced.
						if (tempSkill.mskillinfo.status == 2 && newSkill.mskillinfo.status == 1) {
							EventManager.instance.DispatchEvent(ManagerTemplate<SkillManager>.instance, "SKILL_LEARN_NEW_SKILL", newSkill) ;

						}
						OwnSkills[var.pos_id] = newSkill;
					}
				}
			}
			//已经装备技能的状态，和栏位信息

			setskills = new Dictionary<int, GameSkill>();
			// Recreating both collections drops slots that are missing from the new reply.
			setskillpostlist = new List<SkillPositions>();
            foreach (SkillPositions pos in playerSkill.skill_pos1)
            {
				setskillpostlist.Add(pos);
				List<SkillInfo> lastList = playerSkill.skills.ToList();
				// A slot points at its skill through skill_position_id, which matches
				// SkillInfo.pos_id.
				SkillInfo info = lastList.Find(e => e.pos_id == pos.skill_position_id);
				GameSkill newSkill = new GameSkill(info, pos.position_id);
				if (!SetSkills.ContainsKey(pos.position_id)) {
					SetSkills.Add(pos.position_id, newSkill);
				} else {
					SetSkills[pos.position_id] = newSkill;
				}
			}
			// Runs after SetSkills is complete, because it iterates that map.
			UpdateSkillAssetList();
			EventManager.instance.DispatchEvent(EventManager.instance, "EQUIP_SKILL_UPDATE") ;

			// The snapshot is taken before the loop, so skills added to oldsetskills inside the
			// loop do not affect the check. The event also needs a non-empty snapshot, so the
			// first reply after start only fills oldsetskills and does not auto-equip.
			List<GameSkill> lastSkill = new List<GameSkill>(oldsetskills.Values);
            foreach (SkillPositions pos in playerSkill.skill_pos1) {
				List<SkillInfo> lastList = playerSkill.skills.ToList();
				GameSkill skill = new GameSkill(lastList.Find(e => e.pos_id == pos.skill_position_id),pos.position_id);
				// Compares the remembered skill_id with the new skill's config id; -1 means this
				// skill was not equipped before.
				int newSkillIndex = lastSkill.FindIndex(e => e.mskillinfo.skill_id == skill.skillcfg.id);
				if (newSkillIndex == -1) {

					if (!oldsetskills.ContainsKey(skill.slot)) {
						oldsetskills.Add(skill.slot, skill);
					} else {
						oldsetskills[skill.slot] = skill;
					}
					if (lastSkill.Count > 0) {
						EventManager.instance.DispatchEvent(ManagerTemplate<SkillManager>.instance, "TOWN_AUTO_EQUIP_SKILL", skill);
					}
				}
			}
		} else {
			ErrorLogManager.instance.SendErrorLog("Error: Get Skill List Failed");
		}
	}

	void UpdateSkillAssetList()
	{
		foreach (GameSkill skill in SetSkills.Values) {
			if (skill.skillcfg.id == 110501) {//花妖塔免疫buff
				AddAssetToDict("110501_1");
			}
			// Only the first entry of each begin, fly and end effect list is preloaded.
			if (skill.skillcfg.beginResId != null && skill.skillcfg.beginResId.Count > 0) {
				AddAssetToDict(skill.skillcfg.beginResId[0].effectResId);
			}
			if (skill.skillcfg.flyResId != null && skill.skillcfg.flyResId.Count > 0) {
				AddAssetToDict(skill.skillcfg.flyResId[0].effectResId);
			}
			if (skill.skillcfg.endResId != null && skill.skillcfg.endResId.Count > 0) {
				AddAssetToDict(skill.skillcfg.endResId[0].effectResId);
			}
		}
		//绝对要加的特效
		if (PlayerManager.me.career == 100) {
			// For career 100, these extras are added only if the skill is owned, since
			// GetSkillInfo searches OwnSkills and not SetSkills.
			if (GetSkillInfo(110301) != null)
				AddAssetToDict("110301_1");
			if (GetSkillInfo(110401) != null) {
				AddAssetToDict("110401_1");
				AddAssetToDict("110401_3");
			}
		}
		// Career 200 always gets these two effects, whatever skills it has.
		if (PlayerManager.me.career == 200) {
			AddAssetToDict("120701_1");
			AddAssetToDict("120701_3");
		}
		if (PlayerManager.me.career == 300) {
			AddAssetToDict("131401_2");
			AddAssetToDict("131401_3");
			if (GetSkillInfo(131501) != null)
				AddAssetToDict("131501_1");
			// For career 300, skill 131901's effects and two fixed assets are preloaded whenever
			// it is owned, even if it is not equipped.
			GameSkill skill = GetSkillInfo(131901);
			if (skill != null) {
				if (skill.skillcfg.beginResId != null && skill.skillcfg.beginResId.Count > 0) {
					AddAssetToDict(skill.skillcfg.beginResId[0].effectResId);
				}
				if (skill.skillcfg.flyResId != null && skill.skillcfg.flyResId.Count > 0) {
					AddAssetToDict(skill.skillcfg.flyResId[0].effectResId);
				}
				if (skill.skillcfg.endResId != null && skill.skillcfg.endResId.Count > 0) {
					AddAssetToDict(skill.skillcfg.endResId[0].effectResId);
				}
				AddAssetToDict("s_30001");
				AddAssetToDict("160001_1");
			}
		}
	}

	void AddAssetToDict(string assetName)
	{
		// Null or empty names are ignored. The animation is requested only the first time a name
		// is seen, so repeated list replies do not load it again.
		if (string.IsNullOrEmpty(assetName))
			return;
		if (!SkillEffectAsset.ContainsKey(assetName)) {
			SkillEffectAsset.Add(assetName, assetName);
			ManagerTemplate<AniResManager>.instance.GetAssetAnimation(assetName, AnimationResData.AniType.skill);
		}
	}

	void _OnUpgradeSkill(params object[] args)
	{
		if ((int)args[0] == 0) {
		}
	}

	void _OnSkillRefresh(params object[] args)
	{
		if ((int)args[0] == 0) {
			// Only an existing pos_id entry is replaced; a skill with a new pos_id is not added to
			// OwnSkills.
			SkillRefreshResp resp = args[1] as SkillRefreshResp;
			GameSkill newSkill = new GameSkill(resp.skill_info);
			if (OwnSkills.ContainsKey(newSkill.mskillinfo.pos_id)) {
				OwnSkills[newSkill.mskillinfo.pos_id] = newSkill;
			}
			// The selected skill is swapped for the fresh copy when its config id matches, so open
			// views keep current data.
			if (selectedSkill != null && selectedSkill.skillcfg.id == newSkill.mskillinfo.skill_id) {
				selectedSkill = newSkill;
			}
			EventManager.instance.DispatchEvent(ManagerTemplate<SkillManager>.instance, "SKILL_INFO_UPDATE");
		}
	}

	public Skillcfg GetSkillCfg( long skillid, short stage, short lv )
	{
		if(_sktpl == null)
		{
			return null;
		}
		
 		// Linear scan that needs all three fields to match exactly; returns null if nothing
 		// matches or the table failed to load.
 		foreach( Config.Skillcfg cfg in _sktpl.data )
 		{
 			if( cfg.id == skillid && cfg.stage == stage && cfg.level == lv )
 			{
 				return cfg;
 			}
 		}
		
		return null;
	}

	public SkillGroup GetSkillGroup(int groupID, int career)
	{
		// Returns the first row for that group and career, or null when none matches.
		return _skgrouptpl.data.Find(
			e => e.groupId == groupID && e.career == career
			);
	}

	public Skillcfg GetSkillCfg (long skillid)
	{
		// Shorthand for the stage 1, level 1 row.
		return GetSkillCfg(skillid, 1, 1);
	}

	public Skillupcfg GetSkillupcfg(long skillid, int stage, int lv)
	{
		return _skuptpl.data.Find(e => e.id == skillid && e.stage == stage && e.level == lv);
	}
	
	public int GetSkillupEXP(long skillid, int stage, int lv)
	{
		Skillupcfg cfg = GetSkillupcfg(skillid, stage, lv);
		// Reads the value of the upgrade condition whose key is "exp" from that stage and level's
		// row.
		int childValue = cfg.opeartion.upConds.Find(e => e.key == "exp").value;
		return childValue;
	}

	public Skillcfg GetSetSkillCfg(int skillplace) {
		if (setskills.ContainsKey(skillplace)) {
			long skillId = setskills[skillplace].mskillinfo.skill_id;
			short skillstage = setskills[skillplace].mskillinfo.skill_stage;
			short skilllevel = setskills[skillplace].mskillinfo.skill_level;
			return GetSkillCfg(skillId, skillstage, skilllevel);
		}
		// An empty slot yields a new, blank Skillcfg rather than null, unlike GetSkillCfg.
		return new Skillcfg();
	}
	
	public GameSkill GetSkillInfo(long skillID)
	{
		GameSkill skillData = null;
		// Returns the first owned skill with that skill_id in dictionary order, or null.
		foreach (GameSkill skill in OwnSkills.Values)
		{
			if (skill.mskillinfo.skill_id == skillID)
			{
				skillData = skill;
				break;
			}
		}

		return skillData;
	}

	public GameSkill GetRandomUseSkill(int maxRandomTimes = 100)
	{
		if (OwnSkills.Keys.Count == 0)
			return null;
		// Each call uses one try and picks uniformly with replacement. With the default of 100, at
		// most 100 picks are made before null is returned; a skill qualifies only if it targets
		// enemies and FightManager reports it off cooldown.
		maxRandomTimes --;
		int index = UnityEngine.Random.Range(0, OwnSkills.Values.Count);
		GameSkill targetSkill = OwnSkills.Values.ElementAt(index);
		if (targetSkill != null && targetSkill.target == GameSkill.Target.ENEMY && !ManagerTemplate<FightManager>.instance.IsSkillInCD(targetSkill.mskillinfo.skill_id)) {
			return targetSkill;
		}
		if (maxRandomTimes == 0) {
			return null;
		}
		return GetRandomUseSkill(maxRandomTimes);
	}

	public bool IsSkillActive(long skillID)
	{
		GameSkill skillData = GetSkillInfo(skillID);
		return skillData.mskillinfo.status == 1;
	}

	public bool isSkillEquip(GameSkill skill)
	{
		bool t = false;
		// A skill counts as equipped if any slot holds the same skill_id, whatever its stage or
		// level.
		List<GameSkill> lastSkill = new List<GameSkill>(setskills.Values);
		int newSkillIndex = lastSkill.FindIndex(e => e.mskillinfo.skill_id == skill.mskillinfo.skill_id);
		if (newSkillIndex != -1) {
			t = true;
		}
		return t;
	}


	public int GetSkillEquipPos(int id)
	{
		int t = -1;
		List<GameSkill> newlist = new List<GameSkill>(SetSkills.Values);
		// The skill is found by config id, then its pos_id is mapped to a slot through the saved
		// position list; -1 means it is not equipped or no slot matched.
		GameSkill skill = newlist.Find(e => e.skillcfg.id == id);
		if (skill == null)
			return t;
		SkillPositions newskill = setskillpostlist.Find(e => e.skill_position_id == skill.mskillinfo.pos_id);
		if (newskill != null)
			t = newskill.position_id;
		return t;
	}

	//计算技能最高LV
	public int CalSkillMaxLV(long id){
		// The number of upgrade rows for the id is taken as the highest level.
		List<Skillupcfg> count = _skuptpl.data.FindAll(e => e.id == id);
		return count.Count;
	}
	
	//计算阶段的等级数量
	public int CalEachStageMaxLV(long id, int level){
		List<Skillupcfg> count = _skuptpl.data.FindAll(e => e.id == id && e.level ==level);
		return count.Count;
	}

	public List<CfgEquipSuitData> GetActiveSuitSkillInfo(){
		List<InvGameItem> EquipList = ManagerTemplate<ItemManager>.instance.EquipList;
		List<CfgEquipSuitData> singleSuitSkillDataList = new List<CfgEquipSuitData>();
		if (EquipList != null) {
			for (int i = 0; i < EquipList.Count; i++) {
				// Suits already in the result are skipped. For a new suit, every equipped piece
				// with that suitId is counted and the data for that count is requested; for
				// example, three pieces of suit 5 lead to GetSingleEquipSuitCfg(5, 3).
				int isDone = singleSuitSkillDataList.FindIndex(e => e.suitId == EquipList[i].itemcfg.suitId);
				if (isDone == -1) {
					List<InvGameItem> SuitList = EquipList.FindAll(e => e.itemcfg.suitId == EquipList[i].itemcfg.suitId);
					if (SuitList != null && SuitList.Count > 0) {
						List<CfgEquipSuitData> singleSuitSkillList = ManagerTemplate<ItemManager>.instance.GetSingleEquipSuitCfg(EquipList[i].itemcfg.suitId,SuitList.Count);
						if (singleSuitSkillList != null) {
							foreach (CfgEquipSuitData data in singleSuitSkillList) {
								singleSuitSkillDataList.Add(data);
							}
						}
					}
				}
			}
		}
		return singleSuitSkillDataList;
	}
}
