/*
 * Keeps NPC avatars on the current map in step with server messages, and walks the hero to an NPC
 * and opens its panel. NPC entries that arrive before the scene is loaded are buffered in npcData
 * and turned into avatars when the scene-inited event fires; after load they are created or
 * refreshed at once. Deletions recycle the avatar and close the NPC panels when the deleted NPC is
 * the one last clicked. curFindNPC holds the config id of the NPC being sought: the guide methods
 * move the hero near it, and OnArrivedPosition turns the hero toward it, syncs position and opens
 * interaction. ClickNpc stores the NPC and its template, which getCurNpcFun reads together with
 * curEventId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class NpcManager : ManagerTemplate<NpcManager>
{
	/// <summary>
	/// Panel name closed together with the NPC panel when the last clicked NPC is deleted.
	/// </summary>
	public string CurPlaneName = string.Empty;
	/// <summary>
	/// Template of the last clicked NPC; null when the NPC table has no matching row.
	/// </summary>
	private Config.NpcTemplate curNpcTemplate;
	public PlayerVO curPlayerVO;
	/// <summary>
	/// Function id that getCurNpcFun matches against the current template's functions.
	/// </summary>
	public int curEventId;
	private NpcFunTbl npcFunTbl;
	/// <summary>
	/// Server id of the last clicked NPC, compared with deleted ids in _OnNpcSyn.
	/// </summary>
	public long NpcId=0;
	private NpcTransferTbl npcTransferTbl;
	private NpcTbl npcTbl;
	protected Dictionary<long, GameObject> npcViewDict = new Dictionary<long, GameObject>();
	/// <summary>
	/// NPC entries received before the scene loaded, keyed by server id; emptied in OnSceneEntered.
	/// </summary>
	private Dictionary<long, NpcInfo> npcData = new Dictionary<long, NpcInfo>();
	/// <summary>
	/// Config id of the NPC being sought; 0 means no search, which IsFindNpc and getCurNpcAvatar
	/// rely on.
	/// </summary>
	private int curFindNPC = 0;
	protected override void OnInit()
	{
		npcFunTbl = DataManager.instance.GetData<NpcFunTbl>(ResConfig.TPL_NPC_FUN);
		npcTransferTbl = DataManager.instance.GetData<NpcTransferTbl>(ResConfig.TPL_NPC_TRANSMIT);
		npcTbl = DataManager.instance.GetData<NpcTbl>(ResConfig.TPL_NPC);
		
		ProtocolManager.instance.AddProtocolListener ((int)(ProtocolType.CMD_NPC_SYN), _OnNpcSyn);
		ProtocolManager.instance.AddProtocolListener ((int)(ProtocolType.CMD_NPC_INFO_UPDATE), _OnNpcInfoUpdate);
		EventManager.instance.AddEventListener (EventManager.instance, EventManager.EVENT_SCENE_INITED, OnSceneEntered);
	}
	
	protected override void OnDispose()
	{
		reset();
		ProtocolManager.instance.RemoveProtocolListener ((int)(ProtocolType.CMD_NPC_SYN), _OnNpcSyn);
		ProtocolManager.instance.RemoveProtocolListener ((int)(ProtocolType.CMD_NPC_INFO_UPDATE), _OnNpcInfoUpdate);
		EventManager.instance.RemoveEventListener (EventManager.instance, EventManager.EVENT_SCENE_INITED, OnSceneEntered);
	}
	
	public void ClearNpc()
	{
		
	}
    /// <summary>
    /// 自动移动到npc附近
    /// </summary>
    /// <param name="npcCfgID"></param>
    public void GuideToNPC(int npcCfgID, int toSceneID)
    {
        curFindNPC = npcCfgID;
        // On another map only the route to that scene is requested; curFindNPC still records the
        // target.
        if (MapSceneManager.curMapID != toSceneID)
        {
            ManagerTemplate<PathGuideManager>.instance.GuideTo(toSceneID, null);
        }
        else
        {
            GuideToNpcNearPos(npcCfgID);
        }
    }

    public void GuideToNpcNearPos(int npcCfgID)
    {
        // Any running path guide is cancelled first, so this move replaces it.
        ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
        curFindNPC = npcCfgID;
        Config.NpcPosition np = ManagerTemplate<MapSceneManager>.instance.getCurMapNpcPos(npcCfgID);
        // No position for this NPC on the current map means no move, though curFindNPC stays set.
        if (np == null)
        {
            return;
        }
        Vector2 npcVec = new Vector2(np.pos.x, np.pos.y);
        Vector2 curPos = PlayerManager.heroVO.curGridPos;
        // If the hero is already inside GetRect(npcVec, 3), the target is the hero's own cell;
        // otherwise a random walkable cell from GetRectRandomWalkablePos(npcVec, 2) is used.
        if (!MapSceneManager.PathGrid.GetRect(npcVec, 3).Contains(PlayerManager.heroVO.curGridPos))
        {
            curPos = MapSceneManager.PathGrid.GetRectRandomWalkablePos(npcVec, 2);
        }
            ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)curPos.x, (int)curPos.y);

    }

    public void GuideToNPC(int npcCfgID, UnityEngine.Vector2 npcPos)
    {
        curFindNPC = npcCfgID;
        GuideToNpcNearPos(npcCfgID);
    }
    public void OnArrivedPosition()
    {
        Config.NpcPosition np = ManagerTemplate<MapSceneManager>.instance.getCurMapNpcPos(curFindNPC);
        if (np != null)
        {
            Vector2 npcVec = new Vector2(np.pos.x, np.pos.y);
            // Same area test as GuideToNpcNearPos; outside it the walk is started again, so
            // arrival repeats until the hero stands inside.
            if (MapSceneManager.PathGrid.GetRect(npcVec, 3).Contains(PlayerManager.heroVO.curGridPos))
            {
                MapAvatarData md = getCurNpcAvatar();
                if (md != null)
                {
                    // World-space vector from hero to NPC, whose x and y choose the facing
                    // direction.
                    Vector3 vec3 = md.AvatarView.transform.position - ManagerTemplate<PlayerManager>.instance.avatarData.AvatarView.transform.position;
                    PlayerManager.PlayerView.AniControl.changeDirectionStatus(vec3.x, vec3.y);
                    ManagerTemplate<PlayerManager>.instance.SynPlayerMove(PlayerManager.heroVO.curGridPos, true, true);
                    // During a task the NPC panel is not opened, but the search is still cleared.
                    if (!ManagerTemplate<TaskManager>.instance.IsInTask())
                    {
                        ClickNpc(md.PlayerVO);
                    }
                    curFindNPC = 0;
                    ResetFindNpc();
                }
            }
            else
            {
                GuideToNpcNearPos(curFindNPC);
            }
        }
    }
    /// <summary>
    /// Same area test as OnArrivedPosition, but only turns the hero; no sync, panel or reset.
    /// </summary>
    public void FaceToNpc()
    {
        Config.NpcPosition np = ManagerTemplate<MapSceneManager>.instance.getCurMapNpcPos(curFindNPC);
        if (np != null)
        {
           Vector2 npcVec = new Vector2(np.pos.x, np.pos.y);
           if (MapSceneManager.PathGrid.GetRect(npcVec, 3).Contains(PlayerManager.heroVO.curGridPos))
           {
               MapAvatarData md = getCurNpcAvatar();
               if (md != null)
               {
                   Vector3 vec3 = md.AvatarView.transform.position - ManagerTemplate<PlayerManager>.instance.avatarData.AvatarView.transform.position;
                   PlayerManager.PlayerView.AniControl.changeDirectionStatus(vec3.x, vec3.y);
               }
           }
        }
    }
    public void ResetFindNpc()
    {
        curFindNPC = 0;
    }
    /// <summary>
    /// 获取当前寻找的npcMapAvatarData
    /// </summary>
    /// <returns></returns>
    public MapAvatarData getCurNpcAvatar()
    {
        // Returns the first scene avatar whose config id matches and whose type is NPC; null when
        // no search is active or none matches.
        if (curFindNPC > 0)
        {
            List<MapAvatarData> mds = ManagerTemplate<MapAvatarManager>.instance.getScenePlayers(false);
            for (int i = 0; i < mds.Count; ++i)
            {
                if ((mds[i].PlayerVO.ResConfigID == curFindNPC)&&(mds[i].PlayerVO.type==PlayerData.PlayerType.NPC))
                {
                    return mds[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// npc must be non-null.
    /// </summary>
    public static bool IsNpc(PlayerVO npc)
    {
        return npc.type == PlayerData.PlayerType.NPC;
    }
	
	public NpcTransferTbl getNpcTransfer()
	{
		return npcTransferTbl;
	}
	
	public NpcTemplate getNpcTemplate()
	{
		return curNpcTemplate;
	}
	
	private void OnSceneEntered(params object[] args)
	{
		// Buffered NPCs that already have an avatar are skipped, so none is created twice.
		foreach(NpcInfo info in npcData.Values)
		{
			MapAvatarData mpData = GetAvatarData(info.npc_id);
			if(mpData == null)
			{
				mpData = createNPC(info);
				ManagerTemplate<MapAvatarManager>.instance.addAvatarData(mpData);
			}
		}
		npcData.Clear();
	}
	
	private void _OnNpcInfoUpdate(params object[] args)
	{
		MapNpcUpdateResp npc = args[1] as NetProtocol.MapNpcUpdateResp;
		// Updates touch only avatars already on the map; other ids are ignored and not buffered.
		if(npc.npcinfo.Length > 0)
		{
			foreach(NetProtocol.NpcInfo item in npc.npcinfo)
			{
				MapAvatarData mpData = GetAvatarData(item.npc_id);
				if(mpData!=null)
				{
					mpData.PlayerVO.InitData(item);
					mpData.PlayerView.UpdatePlayerName();
				}
			}
		}
	}
	
	private void _OnNpcSyn(params object[] args)
	{
		MapNpcSynResp npc = args[1] as NetProtocol.MapNpcSynResp;
		if(npc.npc_enter_infos.Length > 0)
		{
			foreach(NetProtocol.NpcInfo item in npc.npc_enter_infos)
			{
				// Before the scene loads, entries are only buffered; a repeated npc_id here replaces
				// the earlier entry.
				if(!MapSceneManager.IsSceneLoaded)
				{
					npcData[item.npc_id] = item;
				}
				else
				{
					// After load, an existing avatar is re-initialised instead of being
					// duplicated.
					MapAvatarData mpData = GetAvatarData(item.npc_id);
					if(mpData == null)
					{
						mpData = createNPC(item);
						ManagerTemplate<MapAvatarManager>.instance.addAvatarData(mpData);
					}
					else
					{
						mpData.PlayerVO.InitData(item);
					}
				}

			}
		}
		// Deletions run after entries, so an id in both lists of one message ends up removed.
		if(npc.del_npc_ids.Length > 0)
		{
			foreach(long item in npc.del_npc_ids)
			{
				MapAvatarData mpData = GetAvatarData(item);
				// Removing from the buffer as well stops a deletion received before load from
				// being recreated in OnSceneEntered.
				npcData.Remove(item);
				if(item==NpcId)
				{
					ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/NpcPanel");
                    ManagerTemplate<UIManager>.instance.CloseUIPanel(CurPlaneName);
				}
				if(mpData != null)
				{
					ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(mpData, false);
				}
			}
		}
	}
	
	private MapAvatarData createNPC(NpcInfo info)
	{
		// Example: npc_doc_id 1001 gives the object name "1001NPC".
		string name = info.npc_doc_id.ToString() + PlayerData.PlayerType.NPC.ToString();
		GameObject viewObj = Pool.Get(PlayerData.PlayerType.NPC.ToString(), ResConfig.MAP_MONSTER_VIEW, null);
		viewObj.name = name; 
		
		PlayerVO pv =  viewObj.GetComponent<PlayerVO>();
		pv.InitData(info);
		MapAvatarData mpData = MapAvatarData.CreateAvatarData(pv, viewObj, false);
		// The object is activated only after its data is initialised; the caller must still
		// register the result with MapAvatarManager.
		viewObj.SetActive(true);
		return mpData;
	}
	
	public MapAvatarData GetAvatarData(long id)
	{
		return ManagerTemplate<MapAvatarManager>.instance.getAvatarData(id, PlayerData.PlayerType.NPC);
	}
	
	public void ClickNpc(PlayerVO pv)
	{
		// These fields are set before the null checks, so they change even when no panel opens.
		NpcId = pv.playerID;
		curNpcTemplate = getNpcData(pv.ResConfigID);
		curPlayerVO = pv;
		if(curNpcTemplate ==null)
			return;
        // The panel opens only when the template lists at least one function.
        if (curNpcTemplate.npcFunction.Count == 0)
        {
           return; 
        }
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/NpcPanel", true);
	}
	public NpcFunTemplate getNpcFunData(long npcFunId)
	{
		// List.Find returns the first matching row, or null when none matches.
		return npcFunTbl.data.Find(delegate(NpcFunTemplate e) { return e.npcFunId == npcFunId; });
	}
	
	public string getUIString(long npcFunId)
	{
		NpcFunTemplate data = getNpcFunData(npcFunId);
		if(data==null)
		{
			// Callers get an empty string, not null, for an unknown function id.
			return string.Empty;			
		}	
		else
		{
			return data.npcRes;
		}
	}
	
	public NpcTemplate getNpcData(long npcConfigId)
	{
		return npcTbl.data.Find(delegate(NpcTemplate e) { return e.npcDocId == npcConfigId; });
	}
	
	public NpcFunction getCurNpcFun()
	{
		if(curNpcTemplate!=null)
		{
			// Returns the first function whose functionId equals curEventId; null without a
			// template or a match.
			for(int i=0;i<curNpcTemplate.npcFunction.Count;++i)
			{
				if(curNpcTemplate.npcFunction[i].functionId==curEventId)
				{
					return curNpcTemplate.npcFunction[i];
				}
			}
		}
		return null;
	}

    public bool IsFindNpc()
    {
        return curFindNPC > 0;
    }

	public void reset()
	{
		// Only the buffers are cleared; avatars already on the map are left to MapAvatarManager.
		npcData.Clear();
		npcViewDict.Clear();
	}
	
}
