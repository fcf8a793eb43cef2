/*
 * Tracks camp war state from server pushes and shows or hides the camp war info view and the guild
 * dungeon panel. Most protocol handlers just store their reply in a public field for panels to
 * read. The stage reply also sets isEnterCampWar and dispatches UPDATE_CAMP_WAR_STATE. LoadScene
 * runs on SCENE_PREPARED and also on every stage 2 reply after the first, so the view follows
 * either trigger.
 */
using NetProtocol;
using UnityEngine;

public class CampWarManager : ManagerTemplate<CampWarManager>
{
	/// <summary>
	/// The map cell around which GoToFlag picks a walkable target.
	/// </summary>
	private Vector2 flagPos = new Vector2(27f, 32f);
	
	private bool isEnterCampWar;
	
	private CampBattleFlagStatusResp mCurFlagStatusRes;

	/// <summary>
	/// Stays false until the first stage reply; that first reply does not call LoadScene itself.
	/// </summary>
	private bool mInit;
	
	public CampBattleKillRankResp nCBKRR;
	
	public CampBattleEnterInfoResp nCEIR;
	
	public CampBattleBossHpResp bossHpResp;
	
	public CampStageResp stageResp;
	
	public CampBattleMasterResp masterResp;
	
	public CampBattleGuildRankResp guildRankResp;
	
	/// <summary>
	/// Set to true by each guild rank reply; nothing in this class clears it.
	/// </summary>
	public bool isRankChanged;
	
	private bool mIsFindPlayer;
	
	public CampWarManager()
	{
	}
	protected override void OnInit()
	{
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SCENE_PREPARED", new PrireLin.Managers.EventListener(this.LoadScene), false, false);
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "GET_HERO_INFO", new PrireLin.Managers.EventListener(this.GetHeroInfo), false, false);
		// The handlers store args[1] cast with as, so a reply of another type is stored as null.
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18007, new PrireLin.Managers.EventListener(this.BattleEnterInfo));
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18011, new PrireLin.Managers.EventListener(this.BattleBossHpResp));
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18013, new PrireLin.Managers.EventListener(this.StateResp));
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18012, new PrireLin.Managers.EventListener(this.BattleMasterResp));
		PrireLin.Managers.ProtocolManager.instance.AddProtocolListener(18010, new PrireLin.Managers.EventListener(this.BattleGuildRankResp));
	}
	protected override void OnDispose()
	{
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SCENE_PREPARED", new PrireLin.Managers.EventListener(this.LoadScene));
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "GET_HERO_INFO", new PrireLin.Managers.EventListener(this.GetHeroInfo));
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18007, new PrireLin.Managers.EventListener(this.BattleEnterInfo));
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18011, new PrireLin.Managers.EventListener(this.BattleBossHpResp));
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18013, new PrireLin.Managers.EventListener(this.StateResp));
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18012, new PrireLin.Managers.EventListener(this.BattleMasterResp));
		PrireLin.Managers.ProtocolManager.instance.RemoveProtocolListener(18010, new PrireLin.Managers.EventListener(this.BattleGuildRankResp));
	}
	private void BattleGuildRankResp(params object[] args)
	{
		this.guildRankResp = (args[1] as CampBattleGuildRankResp);
		this.isRankChanged = true;
	}
	private void BattleMasterResp(params object[] args)
	{
		this.masterResp = (args[1] as CampBattleMasterResp);
	}
	private void StateResp(params object[] args)
	{
		this.stageResp = (args[1] as CampStageResp);
		// Only stage 2 counts as entered, while CanJoinWar accepts both stage 1 and stage 2.
		this.isEnterCampWar = (this.stageResp.stage == 2);
		// Leaving stage 2 closes the info view at once, without waiting for a scene change.
		if (!this.isEnterCampWar)
		{
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/CampWar/CampWarInfoView");
			if (panel)
			{
				ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarInfoView");
			}
		}
		else if (this.mInit)
		{
			// On a stage 2 reply after the first one, the view is reloaded immediately; the first
			// reply only sets mInit and leaves the view to the next SCENE_PREPARED.
			this.LoadScene(new object[0]);
			this.mInit = true;
		}
		this.mInit = true;
		// Dispatched for every stage reply, whichever branch ran.
		PrireLin.Managers.EventManager.instance.DispatchEvent(CampWarManager.instance, "UPDATE_CAMP_WAR_STATE", new object[0]);
	}
	private void BattleBossHpResp(params object[] args)
	{
		this.bossHpResp = (args[1] as CampBattleBossHpResp);
	}
	private void BattleEnterInfo(params object[] args)
	{
		this.nCEIR = (args[1] as CampBattleEnterInfoResp);
	}
	private void GetHeroInfo(params object[] args)
	{
	}
	public bool IsFindPlayer()
	{
		return this.mIsFindPlayer;
	}
	public void OnArrivedPosition()
	{
	}
	public void GoToFlag()
	{
		// Asks the path grid for a random walkable position, passing flagPos and 5, then starts
		// moving there with the coordinates truncated to int.
		Vector2 rectRandomWalkablePos = MapSceneManager.PathGrid.GetRectRandomWalkablePos(flagPos, 5, flagPos);
		ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)rectRandomWalkablePos.x, (int)rectRandomWalkablePos.y);
	}
	public void ResetFindPlayer()
	{
		// Clears the find flag and drops the stored flag status.
		this.mIsFindPlayer = false;
		this.mCurFlagStatusRes = null;
	}
	private void LoadScene(params object[] args)
	{
		int sceneType = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType;
		// The info view is shown only in scene types 4 or 11 while stage 2 is active; in every
		// other case it is closed if it is open.
		if ((sceneType == 4 || sceneType == 11) && this.isEnterCampWar)
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarInfoView", false, string.Empty, 0, null, 100);
		}
		else
		{
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/CampWar/CampWarInfoView");
			if (panel)
			{
				ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarInfoView");
			}
		}
		// Scene type 9 opens the guild dungeon panel and any other type closes it, whatever the
		// war stage is.
		if (sceneType == 9)
		{
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel", false, string.Empty, 0, null, 100);
		}
		else
		{
			GuildPaiHangPanel guildPaiHangPanel = (GuildPaiHangPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel");
			if (guildPaiHangPanel)
			{
				ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel");
			}
		}
	}
	public bool IsStartWar
	{
		get
		{
			return this.isEnterCampWar;
		}
	}
	public bool CanJoinWar()
	{
        DaltaVo.LogError("stageResp:  " + (this.stageResp != null ? this.stageResp.stage.ToString() : "null"), string.Empty);
        // Returns false before any stage reply; after that, returns true only for stage 1 or 2, so
        // stage 3 gives false.
        return this.stageResp != null && (this.stageResp.stage == 1 || this.stageResp.stage == 2);
	}
}
