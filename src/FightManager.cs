/*
 * Runs the local player's combat on the client. OnInit must run first: it registers protocol and
 * event handlers, seeds the default attack cooldown, creates the enemy list and starts the
 * auto-attack tick object, and OnDispose undoes each step. Skill use goes from useSkill through
 * RequestUseSkill, which sends 14001, plays the effect at once and writes provisional cooldown end
 * times. _OnUseSkillComplete then overwrites those times with the server's values and queues the
 * next attack. Damage, healing and forced-movement pushes are turned into tick actions queued on
 * ZALMERIOBaseEngine.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class FightManager : ManagerTemplate<FightManager>
{
	public const string ATTACK_TARGET = "attack_target";

	public WaitForSkillCDComp waitCDAction;
	
	//战斗状态处理
	public enum UseSkillResultType
	{
		SUC = 0,
		LESS_MP = 1,
		CD_RUN = 2,
		PUB_CD_RUN = 3,
		ERROR_TARGET = 7,
		SKILL_UNTOUCHED = 8,
		ERROR_PARAMETER = 11, // cleared with ERROR_TARGET (_onUseSkillResp, MyPetManager.FightResp)
		SKILL_USELESS = 13,
	}
	
	/// <summary>
	/// Stays -1 until the local player takes positive damage from a player. It holds seconds from
	/// CurServerTimeSec, unlike the millisecond-style CurServerTime fields below, and is reset to
	/// -1 on each scene entry.
	/// </summary>
	public long lastBeAttackedTime = -1;
	private bool canReATK; //是否可以重复攻击
	private bool EnableAutoATK;
	private bool isFightingState;
	private MapAvatarData curTarget;	//选中的攻击目标
	/// <summary>
	/// Maps a skill id to the CurServerTime value at which its cooldown ends; a skill with no entry
	/// counts as ready. OnInit seeds 160001 with its configured cdTime value.
	/// </summary>
	Dictionary<long, long> skillCDDict = new Dictionary<long, long>();	//技能cd容器
	private List<PlayerVO> enemyList;
	private long lastUsedSkillID;
	private long lastReqUseSkillTime;
	/// <summary>
	/// long.MaxValue means no public cooldown has been recorded yet, and IsInPublicCD treats it as
	/// not cooling.
	/// </summary>
	long lastSkillPublicTime = long.MaxValue;
	private long lastFightTime = 0;
	/// <summary>
	/// False from the moment RequestUseSkill sends 14001 until a response arrives, a Reset runs, or
	/// IsUsingSkillComp's 1000 timeout forces it back to true.
	/// </summary>
	private bool IsReqUseSkillComp = true;

	/// <summary>
	/// Set when user input stops an active auto-attack, so that OnArrivedPosition can turn
	/// auto-attack back on once movement ends.
	/// </summary>
	private bool IsUserInputCancelAutoATK = false;
	
	/// <summary>
	/// Hurt actions held back until PlayHurtAction matches each one to the skill effect that caused
	/// it.
	/// </summary>
	List<PlayerHurtAction> playerHurtList = new List<PlayerHurtAction>();

	private GameSkill activeSkill;	//主动技能不需服务器推送技能

	private AutoATKStateAction autoATKAction;

	
	//网络接收事件处理,响应通知了界面的显示
	#region ....................................... 伤害与治疗...................

	private void _OnPlayerRecoveryMP(params object[] args)
	{
		// Handlers read their payload from args[1]. An unknown avatar, or one without a PlayerVO,
		// is ignored.
		MapSkillEffect3Resp resp = args[1] as MapSkillEffect3Resp;
		MapAvatarData target = ManagerTemplate<MapSceneManager>.instance.getAvatarData(resp.obj_id, (PlayerData.PlayerType)resp.obj_type);
		if (target == null) return;
		if (target.PlayerVO == null)
		{
			return;
		}
		target.PlayerVO.curMP = resp.cur_mp;
		target.PlayerVO.maxMP = resp.max_mp;
		// 关联界面显示状态数据
	}
	
	private void _OnPlayerRecoveryHP(params object[] args)
	{
		MapSkillTreatResp resp = args[1] as MapSkillTreatResp;
		// Each treat entry is queued as its own tick action, so several heals in one push play
		// separately.
		for (int i = 0; i < resp.treat_list.Length; i++)
		{
			ZALMERIOBaseEngine.AddTickObject(new RecoveryHPAction(resp.treat_list[i]));
		}
	}

	public GameSkill CurActiveSkill{
		get{
			return activeSkill ;
		}
		set{
			activeSkill = value ;
		}
	}
	
	private void _OnPlayerHurt(params object[] args)
	{
		MapSkillHurtResp resp = args[1] as MapSkillHurtResp;
		for (int i = 0; i < resp.hurt_list.Length; i++)
		{
			HurtList12403 info = resp.hurt_list[i];

			MapAvatarData attackTarget = ManagerTemplate<MapSceneManager>.instance.getAvatarData(info.attack_id, (PlayerData.PlayerType)info.attack_type);

			MapAvatarData target = ManagerTemplate<MapSceneManager>.instance.getAvatarData(info.hurted_id, (PlayerData.PlayerType)info.type);
			if (target != null)
			{
				target.PlayerVO.maxHP = info.max_hp;
				// The server sends HP before the hit, so the new HP is befor_hp minus hurt_value,
				// e.g. 500 - 120 = 380.
				target.PlayerVO.curHP = info.befor_hp - info.hurt_value;


					if(target.AvatarView.activeInHierarchy){
						// Gives each hit a random offset of up to 0.01 per entry in the push, e.g.
						// up to 0.05 for 5 entries, so that numbers shown together are spread
						// apart.
						float miniForJumpValue = Random.Range(0, 0.01f*resp.hurt_list.Length) ;
						PlayerHurtAction act = new PlayerHurtAction(info , miniForJumpValue);
						// Hits from skill 120901, 131601 or 0 play at once; hits from other skills
						// wait in playerHurtList for their effect to call PlayHurtAction.
						if(resp.hurt_list[i].skill_id == 120901 || resp.hurt_list[i].skill_id == 131601 || resp.hurt_list[i].skill_id == 0) {
							ZALMERIOBaseEngine.AddTickObject(act);	//法师，战士，玩家
						}else {
							playerHurtList.Add(act);
						}
					}else {
						// An avatar that is not visible plays no animation: if it is dead it is
						// recycled, otherwise only its blood bar is updated.
						if (target.PlayerVO.isDead())
						{
							ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(target, false);
						}else {
							target.PlayerView.UpdateBlood();
						}
					}


				// 记录玩家最后一次受击时间
				if (target.PlayerVO != PlayerManager.PlayerVO)
					continue;
				if (info.attack_type != (int)PlayerData.PlayerType.PLAYER)
					continue;
				if (attackTarget == null)
					continue;
				if (info.hurt_value <= 0)
					continue;
				lastBeAttackedTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
				AddToEnemyList(attackTarget.PlayerVO);
			}
		}
			
		
	}

	private void AddToEnemyList(PlayerVO enemy)
	{
		// Removes duplicates by playerID, so repeated hits from the same player add one entry.
		PlayerVO res = enemyList.Find(e=>{ return e.playerID == enemy.playerID; });
		if (res != null) return;
		enemyList.Add(enemy);
	}

	public bool PlayHurtAction(long effectPlayerID, byte effectPlayerType, long skillID)
	{

		if (playerHurtList.Count == 0) return false;
		bool anyAction = false;
		// Walks backwards so that RemoveAt does not shift entries that have not yet been checked.
		// Returns true if at least one held action was queued.
		for (int i = playerHurtList.Count - 1; i >=0; i--)
		{
			if (playerHurtList[i].CanEffectAction(effectPlayerID, effectPlayerType, skillID))
			{
				ZALMERIOBaseEngine.AddTickObject(playerHurtList[i]);
				playerHurtList.RemoveAt(i);
				anyAction = true;
			}
		}
		return anyAction;
	}

	

	#region.......................... 收到的移动推送.................
	private void _OnGetMoveStep(params object[] args)
	{
		MapSkillEffect12Resp resp = args[1] as MapSkillEffect12Resp;
		ZALMERIOBaseEngine.AddTickObject(new PushPlayerSkillAction(resp));
	}
	
	private void _OnPushBackPosition(params object[] args)
	{
		MapSkillEffect19Resp resp = args[1] as MapSkillEffect19Resp;
		// Each pushed-back object gets its own transfer action toward its target coordinates.
		foreach(var item in resp.exclude_effect_list){
			ZALMERIOBaseEngine.AddTickObject(new TransferPlayerSkillAction( item.obj_id, item.obj_type,item.obj_tarx ,item.obj_tary));
		}
	}
	
	private void _OnGetMovePosition(params object[] args)
	{
		MapSkillEffect13Resp resp = args[1] as MapSkillEffect13Resp;

		ZALMERIOBaseEngine.AddTickObject(new TransferPlayerSkillAction( resp.obj_id, resp.obj_type,resp.desc_x ,resp.desc_y));

	}
	#endregion.......................... 收到的移动推送.................

	private void _OnGetCureMagic(params object[] args)
	{

	}
	private void _OnGetCureHP(params object[] args)
	{

	}
	private void _OnGetAddBuff(params object[] args)
	{
	}
	private void UpdateEquipSkill(params object[] args)
	{
		// Clears the cached active skill when equipped skills change.
		CurActiveSkill = null ;
	}
	#endregion
	
	protected override void OnInit()
	{
		ProtocolManager.instance.AddProtocolListener(14001, _OnUseSkillComplete);
		ProtocolManager.instance.AddProtocolListener(12402, _onPlayerUsedSkill);
		ProtocolManager.instance.AddProtocolListener(12403, _OnPlayerHurt);
		ProtocolManager.instance.AddProtocolListener(12411, _OnPlayerRecoveryHP);
		ProtocolManager.instance.AddProtocolListener(12412, _OnPlayerRecoveryMP);
		ProtocolManager.instance.AddProtocolListener(12414, _OnGetAddBuff);
		ProtocolManager.instance.AddProtocolListener(12406, _OnGetMoveStep);
		ProtocolManager.instance.AddProtocolListener(12407, _OnGetMovePosition);
		ProtocolManager.instance.AddProtocolListener(12414, _OnPushBackPosition);

		ProtocolManager.instance.AddProtocolListener(12005, _PlayerDieResp);	//玩家死亡推送,否则没在自动攻击状态，回到死亡点还是会自动攻击推怪
		
		EventManager.instance.AddEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", UpdateEquipSkill, false, false);	//装备技能变化
		EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE", UserInputCancelAutoSkill, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "USER_INPUT", UserInputCancelAutoSkill, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "JOY_STICK_MOVE_END", OnArrivedPosition, false, false);
		EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered, false, false);
		
		//初始化默认攻击cd
		Config.Skillcfg skillCfg = ManagerTemplate<SkillManager>.instance.GetSkillCfg(160001, 0, 0);
		skillCDDict[160001] = skillCfg.cdTime;

		// The auto-attack tick object lives for the manager's whole lifetime, and OnDispose
		// removes it.
		autoATKAction = new AutoATKStateAction();
		ZALMERIOBaseEngine.AddTickObject(autoATKAction);

		// The enemy list is created only here, so _OnPlayerHurt and OnSceneEntered rely on OnInit
		// having run.
		enemyList = new List<PlayerVO>();
	}

	private void OnSceneEntered(params object[] args)
	{
		// Enemies and the last-hit time are reset per scene, because avatars from the old scene
		// are gone.
		enemyList.Clear();
		lastBeAttackedTime = -1;
	}

	/// <summary>
	/// Removes every listener OnInit added, using the same ids, event names and handlers, then
	/// drops the enemy list.
	/// </summary>
	protected override void OnDispose()
	{
		ZALMERIOBaseEngine.RemoveTickObject(autoATKAction);
		ProtocolManager.instance.RemoveProtocolListener(14001, _OnUseSkillComplete);
		ProtocolManager.instance.RemoveProtocolListener(12402, _onPlayerUsedSkill);
		ProtocolManager.instance.RemoveProtocolListener(12403, _OnPlayerHurt);
		ProtocolManager.instance.RemoveProtocolListener(12411, _OnPlayerRecoveryHP);
		ProtocolManager.instance.RemoveProtocolListener(12412, _OnPlayerRecoveryMP);
		ProtocolManager.instance.RemoveProtocolListener(12414, _OnGetAddBuff);
		ProtocolManager.instance.RemoveProtocolListener(12406, _OnGetMoveStep);
		ProtocolManager.instance.RemoveProtocolListener(12407, _OnGetMovePosition);
		ProtocolManager.instance.RemoveProtocolListener(12414, _OnPushBackPosition);
		ProtocolManager.instance.RemoveProtocolListener(12005, _PlayerDieResp);
		EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIP_SKILL_UPDATE", UpdateEquipSkill);
		EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE", UserInputCancelAutoSkill);
		EventManager.instance.RemoveEventListener(EventManager.instance, "USER_INPUT", UserInputCancelAutoSkill);
		EventManager.instance.RemoveEventListener(EventManager.instance, "JOY_STICK_MOVE_END", OnArrivedPosition);
		EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneEntered);
		enemyList.Clear();
		enemyList = null;
	}

	private void OnArrivedPosition(params object[] args)
	{
		OnArrivedPosition();
	}

	public void OnArrivedPosition()
	{
		// Scenes whose sceneType is 1 never restore auto-attack on arrival.
		if(ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 1)
		{
			return;
		}
		if (IsUserInputCancelAutoATK)
		{
			IsUserInputCancelAutoATK = false;
			SetAutoATKState();
		}
	}

	public void UserInputCancelAutoSkill(params object[] args)
	{
		// Remembers that auto-attack was on before this input. Both the repeat-attack and
		// auto-attack flags are cleared either way.
		if (FightManager.instance.EnableAutoATK == true)
		{
			IsUserInputCancelAutoATK = true;
		}
		CleanReATKState();
		CleanAutoATKState();
	}
	
	public static void CleanAutoATKState()
	{
		// Does nothing when auto-attack is already off, so AUTO_ATK_STATE_CHANGE fires only on a
		// real change.
		if (!ENABLE_AUTO_ATK) return;
		instance.EnableAutoATK = false;
 		EventManager.instance.DispatchEvent(instance, "AUTO_ATK_STATE_CHANGE", new object[0]);
	}
	
	public static void SetAutoATKState()
	{
		// Does nothing when auto-attack is already on. Otherwise it turns on repeat attack, stops
		// current movement, resets the picked-item record and queues a pickup pass before
		// announcing the change.
		if (ENABLE_AUTO_ATK) return;
		instance.EnableAutoATK = true;
		EnableReattack = true;

		ManagerTemplate<PlayerManager>.instance.CancelMove();

		ManagerTemplate<MapItemManager>.instance.ResetPickedDict();
		ZALMERIOBaseEngine.AddTickObject(new AutoPickDropAction(null));
		EventManager.instance.DispatchEvent(instance, "AUTO_ATK_STATE_CHANGE", new object[0]);
	}
	
	public void CleanReATKState()
	{
		EnableReattack = false;
	}

	/// <summary>
	/// A static wrapper over the singleton's canReATK field, used by the static state methods.
	/// </summary>
	public static bool EnableReattack
	{
		get
		{
			return ManagerTemplate<FightManager>.instance.canReATK;
		}
		set
		{
			ManagerTemplate<FightManager>.instance.canReATK = value;
		}
	}
	
	public static bool ENABLE_AUTO_ATK
	{
		get { return ManagerTemplate<FightManager>.instance.EnableAutoATK; }
	}

	public bool IsFightingState
	{
		get { return isFightingState; }
		// Each assignment queues a RideStateChange and dispatches FIGHT_STATE_CHANGE, even when
		// the value does not change; RequestUseSkill sets it only when it is false.
		set
		{
			isFightingState = value;
			ZALMERIOBaseEngine.AddTickObject(new RideStateChange());
			EventManager.instance.DispatchEvent(instance, "FIGHT_STATE_CHANGE", new object[0]);
		}
	}

	private void _PlayerDieResp(params object[] args)
	{
		// Reset clears the pending request and the auto-attack and repeat-attack flags before the
		// death action is queued.
		instance.Reset();
		NetProtocol.MapPlayerDieTipsResp resp = args[1] as NetProtocol.MapPlayerDieTipsResp;
		ZALMERIOBaseEngine.AddTickObject(new HeroDeadAction(resp.killer_name));
	}

	/// <summary>
	/// This overload passes targetId as param1 and 0 as param2. Both overloads silently ignore the
	/// call while the player is dead or has the freeze buff.
	/// </summary>
	public void useSkill(long actorId, long targetId, PlayerData.PlayerType targetType, long skillId)
	{
		if (ManagerTemplate<PlayerManager>.instance.isDead()) return;
		if (PlayerManager.PlayerVO.buffVO.hasBuff(GameConfig.FREEZEN_BUFF_ID)) return ;//冰冻状态下无法使用任何技能
		RequestUseSkill(actorId, targetId, 0, (byte)targetType, skillId);
	}

	public void useSkill(long actorId, long param1, long param2, byte targetType, long skillId)
	{
		if (ManagerTemplate<PlayerManager>.instance.isDead()) return;
		if (PlayerManager.PlayerVO.buffVO.hasBuff(GameConfig.FREEZEN_BUFF_ID)) return;//冰冻状态下无法使用任何技能
		RequestUseSkill(actorId, param1, param2, targetType, skillId);
	}


	
	private void RequestUseSkill(long actorId, long param1, long param2, byte targetType, long skillId)
	{
		// When riding, a dismount notification is sent before the skill request.
		if(ManagerTemplate<MountManager>.instance.isRiding())
		{
			NetProtocol.MountUpDownRealReq info = new NetProtocol.MountUpDownRealReq() ;
			info.status = 0;
			Facade.Instance.SendNotification(NewRideCommand.NAME , info , "NEW_MOUNT_UP_DOWN_REAL" ) ;
		}

		GameSkill skill = ManagerTemplate<SkillManager>.instance.GetSkillInfo(skillId);


		//医师技能可能不是攻击技能
		if(skillId != 160001&&
		   skill.skillcfg.target != 1 && 
		   skill.skillcfg.target != 2){
			lastFightTime = ManagerTemplate<TimeManager>.instance.CurServerTime();

			if (IsFightingState == false)
			{
				IsFightingState = true;
			}
		}

		// lastUsedSkillID must be set before the cooldown step below, because
		// GetCurReleaseSkillCDTime reads it.
		lastUsedSkillID = skillId; 
		lastReqUseSkillTime = ManagerTemplate<TimeManager>.instance.CurServerTime();
		EnableReattack = true ;
		IsReqUseSkillComp = false;


		UseSkillReq useReq = new UseSkillReq();
		useReq.user_id = actorId;
		useReq.skill_id = skillId;
		useReq.use_type = targetType;
		useReq.argv1 = param1;
		useReq.argv2 = param2;
		//发送构建技能后的参数,再发送使用技能信息
		ProtocolManager.instance.SendMessage(14001, useReq);
		
		//修改 接招方式提前
		User12402 c = new User12402();
		// The local effect is built as if the server had broadcast this use. _onPlayerUsedSkill
		// skips the player's own broadcasts, so the effect plays exactly once.
		c.user_id = PlayerManager.me.id;
		c.user_type = (byte)PlayerData.PlayerType.PLAYER;
		c.obj_id = param1;
		c.obj_type = targetType;
		c.skill_id = skillId;
		
		//攻击别人发生技能攻击时产生刀光
		ZALMERIOBaseEngine.AddTickObject(new EffectTargetPlayerSkillAction(c, null));

		// Provisional cooldowns: the public end time becomes now, and the skill's end time becomes
		// now plus its cdTime, e.g. 50000 + 3000 = 53000. It falls back to 1000 when the skill is
		// unknown. _OnUseSkillComplete later overwrites both with server values.
		lastSkillPublicTime = ManagerTemplate<TimeManager>.instance.CurServerTime();
		if (!skillCDDict.ContainsKey(skillId))
			skillCDDict.Add(skillId, ManagerTemplate<TimeManager>.instance.CurServerTime()+GetCurReleaseSkillCDTime());
		else skillCDDict[skillId] = ManagerTemplate<TimeManager>.instance.CurServerTime()+GetCurReleaseSkillCDTime();



	}
	
	
	
	private void _OnUseSkillComplete(params object[] args)
	{
		// args[0] is zero for a decoded response; any other value is ignored.
		if ((int)args[0] == 0)
		{
			// 释放技能成功
			UseSkillResp resp = args[1] as UseSkillResp;

			// Responses for 160001 return before IsReqUseSkillComp is reset, so IsUsingSkillComp's
			// timeout is what releases that request.
			if (resp.skill_id == 160001) return;
			if (resp.result == 0)
			{
				if (resp.user_id == 0)
				{
					// The public cooldown is taken from the response only when user_id is 0.
					lastSkillPublicTime = resp.public_skill_cd;
				}
				if (!skillCDDict.ContainsKey(resp.skill_id))
					skillCDDict.Add(resp.skill_id, resp.skill_cd);
				else skillCDDict[resp.skill_id] = resp.skill_cd;

			}
			else
			{
				if (resp.result == (int)UseSkillResultType.LESS_MP)
				{
					// After LESS_MP the code refreshes auto recovery and then continues to the
					// follow-up attack below.
					ManagerTemplate<PlayerManager>.instance.UpdateAutoRecovery();
				}

				// Result 11 or ERROR_TARGET drops the selected target. Results 12 and 18 show a
				// tip and return, which leaves the request pending.
				if (resp.result == 11 || resp.result == (int)UseSkillResultType.ERROR_TARGET)
				{
					cleanCurTarget();
				}
				else
				{
					if (resp.result == 12)
					{
						TipsManager.ShowTip(2851);
						return;
					}
					if (resp.result == 18)
					{
						TipsManager.ShowTip(477);//技能无效提示
						return;
					}
				}
			}

			IsReqUseSkillComp = true;
			//优先技能自动再次攻击操作
			if(ENABLE_AUTO_ATK){
				ZALMERIOBaseEngine.AddTickObject(new AutoPickDropAction(null));
			}
			else if (EnableReattack)
			{
				ZALMERIOBaseEngine.AddTickObject(new ReAttackAction());
			}
		}
	}

	private void _onPlayerUsedSkill(object[] p)
	{
		MapBroadcastUseSkillResp info = p[1] as MapBroadcastUseSkillResp;

		if (ManagerTemplate<PlayerManager>.instance.isMe(info.user.user_id, (PlayerData.PlayerType)info.user.user_type))
			return;

		// Position-targeted uses play at a position; all other uses play on the listed targets.
		if (info.user.obj_type != (int)PlayerData.PlayerType.POSITION)
		{
			ZALMERIOBaseEngine.AddTickObject(new EffectTargetPlayerSkillAction(info.user, info.targets));
		}
		else
		{
			ZALMERIOBaseEngine.AddTickObject(new EffectTargetPosSkillAction(info.user, info.targets));
		}

	}


#region ..................公共数据结构................

	public long LastSkillPublicTime {
		get { return lastSkillPublicTime; }
	}

	public long LastFightTime {
		get { return lastFightTime; }
	}

	public bool IsInPublicCD()
	{
		if (lastSkillPublicTime == long.MaxValue)
			return false;
		return ManagerTemplate<TimeManager>.instance.CurServerTime() < lastSkillPublicTime;
	}

	public bool IsSkillInCD(long skillID)
	{
		return skillCDDict.ContainsKey(skillID) && ManagerTemplate<TimeManager>.instance.CurServerTime() < skillCDDict[skillID];
	}

	/// <summary>
	/// Returns the fraction of cooldown left, based on whichever end time is later. For a skill
	/// ending at 53000, with now 51500 and cdTime 3000, it returns 0.5. If the public end time is
	/// later, pubCdTime is the divisor and isPubCD is true. A skill that is not cooling returns 0.
	/// </summary>
	public float GetSkillCDRunning(Config.Skillcfg skillInfo,out bool isPubCD)
	{
		long skillID = skillInfo.id;
		isPubCD = true;
		if (IsSkillInCD(skillID)) {
			long cdTimeMax = skillInfo.cdTime;
			long curcheckEndTime = 0;
			if (skillCDDict.ContainsKey (skillID)) {
				curcheckEndTime = skillCDDict [skillID];
				isPubCD = false;
			}

			if (lastSkillPublicTime > curcheckEndTime) {
				cdTimeMax = skillInfo.pubCdTime;
				curcheckEndTime = lastSkillPublicTime;
				isPubCD = true;
			}
			return (curcheckEndTime-ManagerTemplate<TimeManager>.instance.CurServerTime())*1.0f/ cdTimeMax;
		}
		return 0;
	}
#endregion

	
	public void cleanCurTarget()
	{
		curTarget = null;
	}

	public void cleanCurTarget(GameObject player)
	{
		// Clears the target only when the given object is the selected target's avatar view.
		if (FightManager.instance.selectedTarget)
		{
			if (FightManager.instance.selectedTarget == player)
			{
				FightManager.instance.curTarget = null;
			}
		}
	}

	public UnityEngine.GameObject selectedTarget
	{
		get { return curTarget == null ? null : curTarget.AvatarView; }
	}
	
	public PlayerView selectedTargetView
	{
		get { return curTarget == null ? null : curTarget.PlayerView; }
	}

	public PlayerVO selectedTargetVO
	{
		get { return curTarget == null ? null : curTarget.PlayerVO; }
	}

	public MapAvatarData selectedAvatar
	{
		get { return curTarget; }
	}

	public bool IsUsingSkillComp(){
		// A request pending longer than 1000 is logged and treated as complete. For example, a
		// request at 10000 checked at 11200 is 1200 old.
		if (!IsReqUseSkillComp && ManagerTemplate<TimeManager>.instance.CurServerTime() - lastReqUseSkillTime > 1000)
		{
			DaltaVo.LogError("Fight  use skill call back time out     skillID :  " + lastUsedSkillID);
			IsReqUseSkillComp = true;
		}
		
		return IsReqUseSkillComp;
	}

	public int GetCurReleaseSkillCDTime(){
		int result = 1000 ;
		if(lastUsedSkillID>0) {
			GameSkill skill = ManagerTemplate<SkillManager>.instance.GetSkillInfo(lastUsedSkillID);
			if(skill != null){	result = skill.skillcfg.cdTime ;}
		}
		return result ;
	}

	public bool IsEnableReattack() {
		return EnableReattack ;
	}

	public List<PlayerVO> EnemyList
	{
		get {
			return enemyList;
		}
		set {
			enemyList = value;
		}
	}
	//不在地图上的vo全部清掉
	public void RebuildEnemyList()
	{
		List<PlayerVO> resultList = new List<PlayerVO>();
		EnemyList.ForEach(e =>
		{
			if (e == null) return;
			if (ManagerTemplate<MapSceneManager>.instance.getAvatarData(e.playerID, e.type) == null) return;
			resultList.Add(e);
		});
		EnemyList = resultList;
	}

	public void SetSelectedAvatar(PlayerVO targetVO)
	{
		// A null VO leaves the current target unchanged. A VO not found on the map clears the
		// target.
		if (targetVO != null)
		{
			SetSelectedAvatar(ManagerTemplate<MapSceneManager>.instance.getAvatarData(targetVO.playerID, targetVO.type));
		}
	}
	public void SetSelectedAvatar(MapAvatarData target)
	{
		curTarget = target;
	}

	public bool HasAvailableSkill()
	{
		// Returns true as soon as one owned skill has no cooldown entry or has finished cooling.
		// Returns false when no skills are owned.
		foreach (GameSkill skill in ManagerTemplate<SkillManager>.instance.OwnSkills.Values)
		{
			if (!skillCDDict.ContainsKey(skill.mskillinfo.skill_id))
			{
				return true;
			}
			bool isSkillInCD = IsSkillInCD(skill.mskillinfo.skill_id);
			if (!isSkillInCD)
			{
				return true;
			}
		}
		return false;
	}

	public void Reset()
	{
		IsReqUseSkillComp = true;
		CleanAutoATKState();
		CleanReATKState();
	}
}
