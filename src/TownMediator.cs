/*
 * Drives the town scene's HUD by turning game signals into calls on one TownUI component. The
 * constructor requires the current Scene to be a TownScene, takes the TownUI from its birthPos
 * object and registers it with UIManager as the main UI. Input arrives two ways: PureMVC
 * notifications named in ListNotificationInterests and dispatched by HandleNotification, and
 * EventManager and ProtocolManager listeners added in OnRegister and removed in OnRemove. Most
 * handlers check that _UI exists and then forward to one of its sub-views, so a scene without a
 * TownUI silently skips that work. The constructor runs before OnRegister, so _UI is set before
 * any handler can fire.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class TownMediator : Mediator
{
	public static new string NAME = "TownMediator";

	private GameObject _playerGO;

	/// <summary>
	/// The running scene, checked to be a TownScene at construction; it is only used there to find
	/// the TownUI.
	/// </summary>
	private TownScene _scene;

	/// <summary>
	/// HUD component taken from the scene's birthPos; stays null if that object has no TownUI,
	/// which turns the guarded handlers into no-ops.
	/// </summary>
	private TownUI _UI;

	private GameObject myPlayer;

	public TownMediator()
		: base(NAME)
	{
		// Both checks throw rather than continue, because the UI lookup below dereferences the
		// scene instance.
		if (Scene.Instance == null)
		{
			throw new UnityException("App Error: Not exist Scene's instance.");
		}
		if (!(Scene.Instance is TownScene))
		{
			throw new UnityException("App Error: Scene instance is not a TownScene.");
		}
		_scene = (Scene.Instance as TownScene);
		_UI = _scene.birthPos.GetComponent<TownUI>();
		// Only a found TownUI is handed to UIManager; with no component the mediator still
		// constructs, but the null-guarded handlers do nothing.
		if (_UI != null)
		{
			ManagerTemplate<UIManager>.instance.GetMainUI(_UI);
		}
	}

	/// <summary>
	/// Names listed here are the only notifications PureMVC routes to HandleNotification, so a new
	/// case in that switch also needs its name added to this list.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"TOWN_PLAYER_INFO_UPDATE",
			"TOWN_SKILL_ICON_UPDATE",
			"TOWN_MAP_NAME_UPDATE",
			"PKMODE_REFLESH_ICON",
			"PKMODE_SHOW_COUNTER",
			"TOWN_BUFF_UPDATE",
			"TOWN_PREPARE_EQUIP_SKILL",
			"TOWN_SET_MAIN_UI_STYLE",
			"TOWN_OPEN_POTION_STORAGE",
			"TOWN_SELECT_USE_POTION",
			"TOWN_SHOW_BUFF_DES",
			"TOWN_HIDE_BUFF_DES",
			"TOWN_FUN_OPEN_GUILD",
			"TOWN_SHOW_PLAYER_INTERACTION",
			"TOWN_SHOW_ENDLESS_TIPS",
			"UPDATE_MAP_CHEST_VIEW",
			"UPDATE_EXP_FIND_VIEW",
			"ShowSwipeTips",
			"GUILD_QUIT"
		};
	}

	/// <summary>
	/// Each case casts notification.Body to the type its handler expects, so a sender must put
	/// exactly that type in the body or the cast throws InvalidCastException.
	/// </summary>
	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		if (name != null)
		{
			bool showSwipeTips;
			switch (name)
			{
			// The bool is boxed into the params array, so ActiveShowTaskInfo reads false from
			// args[0] and the task info is turned off.
			case "GUILD_QUIT":
				ActiveShowTaskInfo(false);
				break;
			case "TOWN_PLAYER_INFO_UPDATE":
				OnPlayerInfoUpdate();
				break;
			case "TOWN_SKILL_ICON_UPDATE":
				OnSkillIconUpdate();
				break;
			case "TOWN_MAP_NAME_UPDATE":
				OnMapNameUpdate();
				break;
			case "PKMODE_REFLESH_ICON":
				OnRefreshPKModeIcon();
				break;
			case "PKMODE_SHOW_COUNTER":
				OnPKModeIconShowCounter();
				break;
			case "TOWN_PREPARE_EQUIP_SKILL":
				OnPrepareEquipSkill();
				break;
			case "TOWN_SET_MAIN_UI_STYLE":
				// The body is unboxed as an int and then converted, so the sender must box an int
				// (or the style enum itself), not a byte, long or string.
				OnSetMainUIStyle((TownUI.MainUIStyle)(int)notification.Body);
				break;
			case "TOWN_OPEN_POTION_STORAGE":
				OnOpenPotionStoragePanel();
				break;
			case "TOWN_SELECT_USE_POTION":
				OnSelectUsePotion((InvGameItem)notification.Body);
				break;
			case "TOWN_SHOW_BUFF_DES":
				OnShowBuffDes((BuffDes)notification.Body);
				break;
			case "TOWN_HIDE_BUFF_DES":
				OnHideBuffDes();
				break;
			case "TOWN_FUN_OPEN_GUILD":
				OnFunOpenGuild((PanelId)notification.Body);
				break;
			case "TOWN_SHOW_PLAYER_INTERACTION":
				OnShowPlayerInteraction((PlayerAllInfo)notification.Body);
				break;
			case "TOWN_SHOW_ENDLESS_TIPS":
				OnShowEndlessTips((string)notification.Body);
				break;
			case "UPDATE_MAP_CHEST_VIEW":
				UpdateMapChestView();
				break;
			case "UPDATE_EXP_FIND_VIEW":
				UpdateExpFindView();
				break;
			case "ShowSwipeTips":
				// The explicit bool conversion of a Unity object is true only when it is non-null
				// and not destroyed, the same test the "!= null" checks elsewhere make through
				// Unity's overloaded equality.
				if ((bool)_UI)
				{
					showSwipeTips = (bool)notification.Body;
					_UI.swipeTips.SetActive(showSwipeTips);
					if (showSwipeTips)
					{
						// Only showing the tips sets the swipe-animation flag; hiding them leaves
						// the flag as it was, so clearing it has to happen elsewhere.
						ManagerTemplate<PlayerInputManager>.instance.isSwipeAnimationing = true;
					}
				}
				break;
			}
		}
	}

	private void OnTeamInfoUpdate(params object[] args)
	{
		// Reads the party manager's member list directly, so the count shown is whatever that list
		// holds at the time of the event; an empty party, or none (the list is null after leaving),
		// shows "X0".
		int num = ManagerTemplate<PartyManager>.instance.memberlist?.Count ?? 0;
		_UI.txtTeamCount.text = "X" + num;
	}

	private void Team2MembersInfo(params object[] args)
	{
		_UI.Team2MembersInfo();
	}

	/// <summary>
	/// Handles a team-quit protocol message whose response object is expected at args[1]; the flag
	/// button is hidden only when the player who quit is the local player, not when another member
	/// leaves.
	/// </summary>
	private void LeaveTeam2(params object[] args)
	{
		PlayerQuitTeam2Resp playerQuitTeam2Resp = args[1] as PlayerQuitTeam2Resp;
		if (playerQuitTeam2Resp.quit_id == PlayerManager.PlayerVO.playerID)
		{
			_UI.btnFBTeamFlag.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Resets the displayed team count to "0" only when the kicked player is the local player;
	/// kicks of other members leave the count alone.
	/// </summary>
	private void Team2Kick(params object[] args)
	{
		PlayerKickTeam2Resp playerKickTeam2Resp = args[1] as PlayerKickTeam2Resp;
		if (playerKickTeam2Resp.be_kick_id == PlayerManager.PlayerVO.playerID)
		{
			_UI.txtFBTeamCount.text = "0";
		}
	}

	/// <summary>
	/// Unlike most handlers here this one does not check _UI first.
	/// </summary>
	private void UpdateExpFindView()
	{
		_UI.expFindView.UpdateData();
	}

	private void OnPKModeIconShowCounter()
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.pkmode.PKModeShowCounter();
		}
	}

	private void UpdateMapChestView()
	{
		if (_UI != null)
		{
			_UI.UpdateMapChestUI();
		}
	}

	private void OnShowEndlessTips(string message)
	{
		if (_UI != null)
		{
			_UI.endlesstips.InsertMessage(message);
		}
	}

	/// <summary>
	/// Shows the interaction panel first and then looks it up by the same prefab path to pass it
	/// the player's data; a null playerinfo leaves the panel closed. It does not depend on _UI.
	/// </summary>
	private void OnShowPlayerInteraction(PlayerAllInfo playerinfo)
	{
		if (playerinfo != null)
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel", false, string.Empty, 0, null, 100);
			PlayerInteractionView playerInteractionView = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel") as PlayerInteractionView;
			playerInteractionView.UpdateInteractionTempData(playerinfo);
		}
	}

	/// <summary>
	/// The panel id's numeric id is what TownUI uses to decide which element to show.
	/// </summary>
	private void OnFunOpenGuild(PanelId pid)
	{
		if (_UI != null)
		{
			_UI.UpdateUIShow(pid.id);
		}
	}

	private void OnShowBuffDes(BuffDes buffdes)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.buffinfoView.ShowBuffDes(true, buffdes);
		}
	}

	private void OnHideBuffDes()
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.buffinfoView.ShowBuffDes(false, null);
		}
	}

	private void OnSelectUsePotion(InvGameItem item)
	{
		if (_UI != null)
		{
			_UI.actionButtonGroup.UpdateUsePotion(item);
		}
	}

	/// <summary>
	/// Sizes the potion storage grid from the item manager's storage size and then fills it with
	/// copies of the recovery items rather than the items themselves.
	/// </summary>
	private void OnOpenPotionStoragePanel()
	{
		if (_UI != null)
		{
			_UI.actionButtonGroup.PotionStorage.Build(ManagerTemplate<ItemManager>.instance.storageSize);
			List<InvGameItem> recoveryItemList = ManagerTemplate<ItemManager>.instance.GetRecoveryItemList();
			List<InvGameItem> list = new List<InvGameItem>();
			// Slots are numbered from 1 in list order: with three recovery items the copies get
			// locations 1, 2 and 3. Only the new copies get a location here; the source items'
			// locations are not set by this loop.
			short num = 1;
			foreach (InvGameItem item in recoveryItemList)
			{
				InvGameItem invGameItem = new InvGameItem(item.miteminfo);
				invGameItem.location = num;
				list.Add(invGameItem);
				num++;
			}
			_UI.actionButtonGroup.PotionStorage.Fill(list);
		}
	}

	private void OnSetMainUIStyle(TownUI.MainUIStyle style)
	{
		if (_UI != null)
		{
			_UI.SetMainUIStyle(style);
		}
	}

	private void OnPrepareEquipSkill()
	{
		if (_UI != null)
		{
			_UI.actionButtonGroup.PrepareEquip();
		}
	}

	private void OnRefreshPKModeIcon()
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.pkmode.RefleshPKModeIcon();
		}
	}

	/// <summary>
	/// Three refreshes from the same PlayerManager.me data, in order: the player info panel, the
	/// power-change hint, then the auto-pick check.
	/// </summary>
	private void OnPlayerInfoUpdate()
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.updatePlayerInfo(PlayerManager.me);
		}
		if (_UI != null)
		{
			_UI.funcOpenCon.OnShowPowerChangeHint(PlayerManager.me);
		}
		if (_UI != null)
		{
			_UI.actionButtonGroup.CheckAutoPick();
		}
	}

	private void OnSkillIconUpdate()
	{
		if (_UI != null)
		{
			_UI.actionButtonGroup.refresicon();
		}
	}

	/// <summary>
	/// Shows the scene name of the map the MapSceneManager reports as current.
	/// </summary>
	private void OnMapNameUpdate()
	{
		if (_UI != null)
		{
			_UI.subMenuGroup.UpdateMapName(ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneName);
		}
	}

	/// <summary>
	/// Each EventManager listener is keyed by a dispatcher object plus an event name, so the target
	/// used here (EventManager itself or a specific manager) must match the one that raises the
	/// event. TOUCH_GROUND gets two handlers, and three team handlers are bound to protocol ids
	/// through ProtocolManager.
	/// </summary>
	public override void OnRegister()
	{
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "ACTIVE_SHOURTCUT_INFO", ActiveShowTaskInfo, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_VITALITY_INFO", UpdateVitalityTaskInfo, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_SHOURTCUT_INFO", UpdateTaskInfo, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SHOW_BY_BUFFCLICK", onSHOW_BY_BUFFCLICK, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "HIDE_BY_BUFFCLICK", onHIDE_BY_BUFFCLICK, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "GET_GUILD_INFO_COMP", UpdateGuildTaskInfo, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.START_PATH_GUIDE, OnStartPathGuide, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.STOP_PATH_GUIDE, OnStopPathGuide, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE", OnMiniMapPathGuide, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SCENE_PREPARED", UpdateTownUIView, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_BUFF_UPDATE", _UpdateBUFF, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_PANLE_FUN_OPEN", _OnPanelOpen, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "PLAYER_GET_OWN_FUNC_LIST", _OnGetOwnFuncList, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_SHOW_MAINMENU_HINT", _OnShowMainMenuHint, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "FETCH_TARGET_PLAYER_DATA", _OnFetchTargetPlayerData, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SCENE_ENTERED", OnSceneLoaded, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_GROUND", _ResetPrepareEquip, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_GROUND", _MoveMainMenuBack, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_UI", _AddTouchUIEffect, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "update_gift_list", _OnGiftListUpdate, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", _OnCommonStorageUpdate, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "GAME_FEVENTDATA", _OnGetGameFEventData, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_NEW_ITEM_ADD", _OnNewItemAdd, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<SkillManager>.instance, "TOWN_AUTO_EQUIP_SKILL", _OnAutoEquipSkill, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_LEARN_NEW_SKILL", _OnLearnNewSkill, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<TimeManager>.instance, "PING_STATUS_CHANGE", _OnPingStatusChange, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<MapItemManager>.instance, "TOWN_AUTOPICK_TRIGGER", _OnAutoPickTrigger, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<FightManager>.instance, "AUTO_ATK_STATE_CHANGE", OnAutoATKStateChange, false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PartyManager>.instance, "PARTY_INFO_UDPATE", OnTeamInfoUpdate, false, false);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13309, Team2MembersInfo);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13319, LeaveTeam2);
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(13318, Team2Kick);
	}

	private void onSHOW_BY_BUFFCLICK(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.HideOrShow(true);
		}
	}

	private void onHIDE_BY_BUFFCLICK(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.HideOrShow(false);
		}
	}

	/// <summary>
	/// args[0] is passed through untouched; its type is whatever the shortcut-info event sender
	/// supplies.
	/// </summary>
	private void UpdateTaskInfo(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.UpdateTaskInfo(args[0]);
		}
	}

	private void UpdateVitalityTaskInfo(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.UpdateDailyTaskInfo(false);
		}
	}

	/// <summary>
	/// args[0] must be a boxed bool, either from the event sender or from the GUILD_QUIT
	/// notification.
	/// </summary>
	private void ActiveShowTaskInfo(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.ActiveShowTaskInfo(((bool)args[0]));
		}
	}

	private void UpdateGuildTaskInfo(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.UpdateGuildTaskInfo(false, false);
		}
	}

	private void OnUpdateTaskList(params object[] args)
	{
		if (_UI != null)
		{
			_UI.playerInfoMenuGroup.taskShortcutInfo.OnUpdateTaskList();
		}
	}

	private void OnMiniMapPathGuide(params object[] args)
	{
		if (_UI != null)
		{
			_UI.pathFindingStateWatcher.OnMiniMapPathGuide();
		}
	}

	private void OnStopPathGuide(params object[] args)
	{
		if (_UI != null)
		{
			_UI.pathFindingStateWatcher.OnStopPathGuide();
		}
	}

	private void OnStartPathGuide(params object[] args)
	{
		if (_UI != null)
		{
			_UI.pathFindingStateWatcher.OnStartPathGuide();
		}
	}

	private void OnAutoATKStateChange(params object[] args)
	{
		if (_UI != null)
		{
			_UI.UpdateAutoATKState();
		}
	}

	private void UpdateTownUIView(params object[] args)
	{
		if (_UI != null)
		{
			_UI.LoadScene();
		}
	}

	/// <summary>
	/// Undoes OnRegister: each listener added there is removed here with the same target, name and
	/// handler, and the three protocol listeners by the same ids. Adding a listener in one method
	/// without the other leaves handlers calling into a removed mediator.
	/// </summary>
	public override void OnRemove()
	{
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "ACTIVE_SHOURTCUT_INFO", ActiveShowTaskInfo);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_SHOURTCUT_INFO", UpdateTaskInfo);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "GET_GUILD_INFO_COMP", UpdateGuildTaskInfo);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "UPDATE_VITALITY_INFO", UpdateVitalityTaskInfo);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SHOW_BY_BUFFCLICK", onSHOW_BY_BUFFCLICK);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "HIDE_BY_BUFFCLICK", onHIDE_BY_BUFFCLICK);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.START_PATH_GUIDE, OnStartPathGuide);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.STOP_PATH_GUIDE, OnStopPathGuide);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE", OnMiniMapPathGuide);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SCENE_PREPARED", UpdateTownUIView);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_BUFF_UPDATE", _UpdateBUFF);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_PANLE_FUN_OPEN", _OnPanelOpen);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "PLAYER_GET_OWN_FUNC_LIST", _OnGetOwnFuncList);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "TOWN_SHOW_MAINMENU_HINT", _OnShowMainMenuHint);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "FETCH_TARGET_PLAYER_DATA", _OnFetchTargetPlayerData);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SCENE_ENTERED", OnSceneLoaded);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_GROUND", _ResetPrepareEquip);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_GROUND", _MoveMainMenuBack);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_UI", _AddTouchUIEffect);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "update_gift_list", _OnGiftListUpdate);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "COMMON_STORAGE_UPDATE", _OnCommonStorageUpdate);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "GAME_FEVENTDATA", _OnGetGameFEventData);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance, "BACKPACK_NEW_ITEM_ADD", _OnNewItemAdd);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<SkillManager>.instance, "TOWN_AUTO_EQUIP_SKILL", _OnAutoEquipSkill);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<SkillManager>.instance, "SKILL_LEARN_NEW_SKILL", _OnLearnNewSkill);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<TimeManager>.instance, "PING_STATUS_CHANGE", _OnPingStatusChange);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<MapItemManager>.instance, "TOWN_AUTOPICK_TRIGGER", _OnAutoPickTrigger);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<FightManager>.instance, "AUTO_ATK_STATE_CHANGE", OnAutoATKStateChange);
		PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PartyManager>.instance, "PARTY_INFO_UDPATE", OnTeamInfoUpdate);
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13309, Team2MembersInfo);
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13319, LeaveTeam2);
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(13318, Team2Kick);
	}

	/// <summary>
	/// Shows the auto-pick cooldown effect and restarts it, so a trigger during a running cooldown
	/// starts the effect again from the beginning.
	/// </summary>
	private void _OnAutoPickTrigger(params object[] args)
	{
		if (_UI != null)
		{
			_UI.actionButtonGroup.cdEffectAutopick.gameObject.SetActive(true);
			_UI.actionButtonGroup.cdEffectAutopick.Reset();
		}
	}

	/// <summary>
	/// Expects the label text at args[0] and the sprite name at args[1]; whether the ping widget is
	/// visible comes from TimeManager's last ping status, not from the event arguments.
	/// </summary>
	private void _OnPingStatusChange(params object[] args)
	{
		if (_UI != null)
		{
			string text = args[0] as string;
			string pingSprite = args[1] as string;
			_UI.pingStatus.SetActive(ManagerTemplate<TimeManager>.instance.lastpingstatus);
			// The label's outline effect is cleared and its colour and distance set again on each
			// update, before the new text and sprite are applied.
			_UI.pingLable.effectStyle = UILabel.Effect.None;
			_UI.pingLable.effectColor = Color.black;
			_UI.pingLable.effectDistance = Vector2.one;
			_UI.pingLable.text = text;
			_UI.pingImage.spriteName = pingSprite;
		}
	}

	/// <summary>
	/// Own-function checks run only after funcOpenCon reports that all function unlocks have
	/// finished; earlier events are ignored here.
	/// </summary>
	private void _OnGetOwnFuncList(params object[] args)
	{
		if ((bool)_UI && _UI.funcOpenCon.isAllFunOpenFinish)
		{
			_UI.funcOpenCon.CheckOwnFunction();
		}
	}

	private void _OnFetchTargetPlayerData(params object[] args)
	{
		if ((bool)_UI)
		{
			PlayerAllInfo ainfo = args[0] as PlayerAllInfo;
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel", false, string.Empty, 0, null, 100);
			PlayerInteractionView playerInteractionView = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel") as PlayerInteractionView;
			playerInteractionView.UpdateInteractionTempData(ainfo);
		}
	}

	/// <summary>
	/// Forwards a red-point update: the event's function type is converted to int and passed with
	/// its data, with the third argument always true here.
	/// </summary>
	private void _OnGetGameFEventData(params object[] args)
	{
		if ((bool)_UI)
		{
			RedPointEventData redPointEventData = args[0] as RedPointEventData;
			ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)redPointEventData._FunctionType, redPointEventData.nData, true);
		}
	}

	private void _OnAutoEquipSkill(params object[] args)
	{
		if (_UI != null && !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/SkillNew/SkillPanel_new"))
		{
			GameSkill gameSkill = args[0] as GameSkill;
		}
	}

	/// <summary>
	/// New-skill hints are skipped while the skill panel is open, so a skill learned from that
	/// panel gives no hint on the town HUD.
	/// </summary>
	private void _OnLearnNewSkill(params object[] args)
	{
		if (_UI != null && !ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/SkillNew/SkillPanel_new"))
		{
			GameSkill skill = args[0] as GameSkill;
			_UI.funcOpenCon.newSkillHintController.ShowNewSkill(skill);
		}
	}

	private void _OnCommonStorageUpdate(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.actionButtonGroup.CheckUsePotion();
		}
	}

	private void _OnGiftListUpdate(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.funcOpenCon.CheckAllFunctionHint();
			_UI.funcOpenCon.CheckOwnFunction();
			_UI.playerInfoMenuGroup.CheckChargeButton();
		}
	}

	private void _OnShowMainMenuHint(params object[] args)
	{
		if ((bool)_UI)
		{
		}
	}

	/// <summary>
	/// The hint is shown only when the backpack is full after an item is added; this handler never
	/// hides it.
	/// </summary>
	private void _OnNewItemAdd(params object[] args)
	{
		if (_UI != null && ManagerTemplate<ItemManager>.instance.isBackpackFull())
		{
			_UI.subMenuGroup.ShowBackpackHint(true);
		}
	}

	/// <summary>
	/// Makes the main menu visible and marks it shown before showing the newly opened function,
	/// then calls MoveMainMenu with false.
	/// </summary>
	private void _OnPanelOpen(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.mainMenuGroup.gameObject.SetActive(true);
			_UI.mIsShow = true;
			PanelId panel_id = args[0] as PanelId;
			_UI.funcOpenCon.ShowOpenFunction(panel_id);
			_UI.MoveMainMenu(false);
		}
	}

	/// <summary>
	/// Places a pooled touch effect under the scene's UI layer and converts the touch's screen
	/// position into world space through the 2D UI camera so the effect appears where the screen
	/// was touched.
	/// </summary>
	private void _AddTouchUIEffect(params object[] args)
	{
		if ((bool)_UI)
		{
			TouchedObject touchedObject = args[0] as TouchedObject;
			GameObject touchEffect = Pool.Get("UI/Prefab/UIEffect/TouchEffectPanel", Scene.Instance.uiLayer);
			touchEffect.transform.position = Scene.Instance.uiCamera2D.ScreenToWorldPoint(touchedObject.touchPosition);
		}
	}

	/// <summary>
	/// Runs on TOUCH_GROUND together with _MoveMainMenuBack; both are registered for that event and
	/// both only need _UI to exist.
	/// </summary>
	private void _ResetPrepareEquip(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.actionButtonGroup.ResetPrepareEquip();
		}
	}

	private void _MoveMainMenuBack(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.MoveMainMenu(false);
		}
	}

	/// <summary>
	/// After a scene is entered, refreshes everything that depends on the new scene or player
	/// state: icon, PK mode, potion use, map functions, team count and buffs. The last two are
	/// called with empty argument arrays, which works because neither reads args.
	/// </summary>
	private void OnSceneLoaded(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.playerInfoMenuGroup.UpdateSelfICON(PlayerManager.me);
			_UI.playerInfoMenuGroup.pkmode.RefleshPKModeIcon();
			_UI.actionButtonGroup.CheckUsePotion();
			_UI.subMenuGroup.mapFuncCon.UpdateFunction(ManagerTemplate<MapSceneManager>.instance.getCurMapInfo());
			OnTeamInfoUpdate();
			_UpdateBUFF();
		}
	}

	/// <summary>
	/// The buff view gets MyBuff's result first; the count uses a second result with buffs whose
	/// config has isShow equal to 0 removed. With five buffs of which two have isShow 0, the label
	/// reads "X3".
	/// </summary>
	private void _UpdateBUFF(params object[] args)
	{
		if ((bool)_UI)
		{
			_UI.playerInfoMenuGroup.buffinfoView.UpdateBuffInfo(ManagerTemplate<PlayerManager>.instance.MyBuff());
			List<BuffData> list = ManagerTemplate<PlayerManager>.instance.MyBuff();
			list.RemoveAll((BuffData e) => e.infoCfg.isShow == 0);
			_UI.btnBuffCount.text = "X" + list.Count;
		}
	}
}
