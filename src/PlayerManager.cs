using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

/// <summary>
/// The hero: its server record (me), its avatar on the map, its buffs, titles, gems, meridians and
/// the functions (panels) the server has opened for it. Listens to the player messages, keeps the
/// record up to date and tells the views by events on this instance.
/// </summary>
public class PlayerManager : ManagerTemplate<PlayerManager>
{
    /// <summary>
    /// Buff types (config ids) that protect a player from being hit or from toughness damage; their
    /// ids are the buff table's (not in the scripts), the members stand for them.
    /// </summary>
    public enum Buff
    {
        NO_HIT,
        NO_TOUGH,
    }

    private PlayerAllInfo _me;
    private bool _isFirstInfo = true;
    private Vector2 _lastSynPos = new Vector2(-1, -1);
    private bool _lastSynStop;

    public MapAvatarData avatarData;
    public ServerInfo playerServerInfo;
    public List<PanelId> OwnPanelList = new List<PanelId>();
    public List<string> strBuf = new List<string>();
    public GemstoneInfoResp nGemstoneInfoResp;
    public TitleInfoResp nTitleInfoResp;
    public TitleProcess[] titleProcess;
    public TitlecfgTbl _titletpl;
    public CfgGemstoneCellMosaicTbl nCfgGemstoneCellMosaicTbl;

    private BuffcfgTbl _bufftpl;
    private PowercfgTbl _powertpl;
    private FunctionOpenCfgTbl _funcOpentpl;
    private PlayerlvcfgTbl _playerlvtpl;
    private MeridianscfgTbl _meridianstpl;
    private AutoAtkSkillCfgTbl _autoAtkSkilltpl;

    public static PracticeQueryResp practice;

    /// <summary>
    /// The hero's record from the server; null until the first player info arrives.
    /// </summary>
    public static PlayerAllInfo me
    {
        get { return instance._me; }
    }

    public static PlayerVO heroVO
    {
        get { return instance.avatarData == null ? null : instance.avatarData.PlayerVO; }
    }

    public static PlayerVO PlayerVO
    {
        get { return heroVO; }
    }

    public static PlayerView PlayerView
    {
        get { return instance.avatarData == null ? null : instance.avatarData.PlayerView; }
    }

    /// <summary>
    /// The hero's record (the same object as me).
    /// </summary>
    public PlayerAllInfo player
    {
        get { return _me; }
    }

    /// <summary>
    /// The hero's avatar object on the map.
    /// </summary>
    public GameObject playerView
    {
        get { return avatarData == null ? null : avatarData.AvatarView; }
    }

    protected override void OnInit()
    {
        _bufftpl = DataManager.instance.GetData<BuffcfgTbl>(ResConfig.TPL_BUFF);
        _powertpl = DataManager.instance.GetData<PowercfgTbl>(ResConfig.TPL_POWER);
        _titletpl = DataManager.instance.GetData<TitlecfgTbl>(ResConfig.TPL_TITLE);
        _funcOpentpl = DataManager.instance.GetData<FunctionOpenCfgTbl>(ResConfig.TPL_FUNC_OPEN);
        _playerlvtpl = DataManager.instance.GetData<PlayerlvcfgTbl>(ResConfig.TPL_PLAYER_LV_UP);
        _meridianstpl = DataManager.instance.GetData<MeridianscfgTbl>(ResConfig.TPL_MERIDIANS);
        _autoAtkSkilltpl = DataManager.instance.GetData<AutoAtkSkillCfgTbl>(ResConfig.TPL_AUTO_ATK_SKILL);
        nCfgGemstoneCellMosaicTbl = DataManager.instance.GetData<CfgGemstoneCellMosaicTbl>(ResConfig.TPL_CFGGEMSTONECELLMOSACI);

        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_RESPONSE_PLAYER_INFO_RESP, _OnPlayerInfoResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_GET_OTHER_PLAYER_INFO_REQ, _OnOtherPlayerInfoResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_STRING_RESP, _OnChangeStringResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_INT64_RESP, _OnChangeInt64Resp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_BUFF_CHANGE_RESP, _OnBuffChangeResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_BUFF_DEL_RESP, _OnBuffDelResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.TITLE_INFO_RESP, _OnTitleInfoResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.TITLE_PROCESS_RESP, _OnTitleProcessResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.GEMSTONE_INFO_RESP, _OnGemstoneInfoResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_UP_MERIDIANS_REQ, _OnUpMeridiansResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PRACTICE_QUERY_RESP, _OnPracticeQueryResp);
        ProtocolManager.instance.AddProtocolListener(CommandCode.PANEL_OPEN_RESP, _OnPanelOpenResp);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_RESPONSE_PLAYER_INFO_RESP, _OnPlayerInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_GET_OTHER_PLAYER_INFO_REQ, _OnOtherPlayerInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_STRING_RESP, _OnChangeStringResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_CHANGE_ATTRIBUTE_FOR_INT64_RESP, _OnChangeInt64Resp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_BUFF_CHANGE_RESP, _OnBuffChangeResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_BUFF_DEL_RESP, _OnBuffDelResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.TITLE_INFO_RESP, _OnTitleInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.TITLE_PROCESS_RESP, _OnTitleProcessResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.GEMSTONE_INFO_RESP, _OnGemstoneInfoResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_UP_MERIDIANS_REQ, _OnUpMeridiansResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PRACTICE_QUERY_RESP, _OnPracticeQueryResp);
        ProtocolManager.instance.RemoveProtocolListener(CommandCode.PANEL_OPEN_RESP, _OnPanelOpenResp);
        _me = null;
        _isFirstInfo = true;
        avatarData = null;
        OwnPanelList.Clear();
    }

    #region requests

    /// <summary>
    /// Asks the server for the hero's record; the answer ends the game state's wait
    /// (GetPlayerInfoSuc).
    /// </summary>
    public void getPlayerInfo()
    {
        ProtocolManager.instance.SendMessage(CommandCode.PLAYER_GET_PLAYER_INFO_REQ, new PlayerGetPlayerInfoReq());
    }

    public void ReqOtherPlayerInfo(long id)
    {
        PlayerGetOtherPlayerInfoReq req = new PlayerGetOtherPlayerInfoReq();
        req.id = id;
        ProtocolManager.instance.SendMessage(CommandCode.PLAYER_GET_OTHER_PLAYER_INFO_REQ, req);
    }

    /// <summary>
    /// Tells the server where the hero steps (or stops). The same position and state is sent once,
    /// unless forced.
    /// </summary>
    public void SynPlayerMove(Vector2 pos, bool isStop, bool isForce = false)
    {
        if (!isForce && pos == _lastSynPos && isStop == _lastSynStop)
        {
            return;
        }
        _lastSynPos = pos;
        _lastSynStop = isStop;
        MapPlayerMoveReq req = new MapPlayerMoveReq();
        req.direction = (byte)GetPlayerDirection();
        req.pos_x = (short)pos.x;
        req.pos_y = (short)pos.y;
        req.mode = isStop ? (byte)0 : (byte)1;
        ProtocolManager.instance.SendMessage(CommandCode.MAP_PLAYER_MOVE_REQ, req);
    }

    /// <summary>
    /// Walks the hero to a grid cell by the map's path finding.
    /// </summary>
    public void MoveToPosition(int posx, int posy)
    {
        if (playerView == null)
        {
            return;
        }
        playerView.GetComponent<NavigationAgentComponent>().MoveToNode(new Vector2(posx, posy), float.MaxValue);
    }

    /// <summary>
    /// Stops the hero's path and tells the server it stands where it is.
    /// </summary>
    public void CancelMove()
    {
        if (playerView == null)
        {
            return;
        }
        NavigationAgentComponent agent = playerView.GetComponent<NavigationAgentComponent>();
        if (agent != null)
        {
            agent.CancelActiveRequest();
        }
        heroVO.toGridPos = heroVO.curGridPos;
        SynPlayerMove(heroVO.curGridPos, true);
    }

    #endregion

    #region hero state

    public long GetPlayerID()
    {
        return _me == null ? 0 : _me.id;
    }

    public bool isMe(PlayerVO vo)
    {
        return vo != null && heroVO != null && (vo == heroVO || (vo.type == PlayerData.PlayerType.Player && vo.playerID == GetPlayerID()));
    }

    public bool isMe(long id, PlayerData.PlayerType type)
    {
        return type == PlayerData.PlayerType.Player && _me != null && id == _me.id;
    }

    public bool isMyPet(PlayerVO vo)
    {
        return vo != null && vo.type == PlayerData.PlayerType.Pet && _me != null && vo.OwnerID == _me.id;
    }

    /// <summary>
    /// A monster that belongs to the hero (summoned by it).
    /// </summary>
    public bool isMyFamily(PlayerVO vo)
    {
        return vo != null && _me != null && vo.OwnerID == _me.id;
    }

    /// <summary>
    /// A player on the defending side of the camp war, as the hero is.
    /// </summary>
    public bool isDefenseGroup(PlayerVO vo)
    {
        long defense = (long)BuffManager.BUFF_Kind.Camp_Defense;
        return vo != null && heroVO != null && heroVO.buffVO.hasBuffByType(defense) && vo.buffVO.hasBuffByType(defense);
    }

    public bool isDead()
    {
        return heroVO == null || heroVO.isDead();
    }

    public bool isAttacking()
    {
        return PlayerView != null && PlayerView.IsAttacking();
    }

    /// <summary>
    /// The hero can not act: dead or held by a buff that disables it.
    /// </summary>
    public bool isPlayerDisabled()
    {
        return isDead() || heroVO.HasDisableBuff();
    }

    public PlayerAniConifg.directionStatus GetPlayerDirection()
    {
        if (PlayerView == null)
        {
            return PlayerAniConifg.directionStatus.SOUTH;
        }
        return PlayerView.GetDirectionState();
    }

    /// <summary>
    /// The hero sees cells less than 15 columns and 10 rows away.
    /// </summary>
    public bool IsInHeroSightArea(int x, int y)
    {
        if (heroVO == null)
        {
            return false;
        }
        Vector2 cur = heroVO.curGridPos;
        return Mathf.Abs(x - cur.x) < 15 && Mathf.Abs(y - cur.y) < 10;
    }

    public bool IsInHeroSightArea(Vector2 pos)
    {
        return IsInHeroSightArea((int)pos.x, (int)pos.y);
    }

    public bool IsInHeroRound(Vector2 pos, int round)
    {
        if (heroVO == null)
        {
            return false;
        }
        Vector2 cur = heroVO.curGridPos;
        return Mathf.Abs(pos.x - cur.x) <= round && Mathf.Abs(pos.y - cur.y) <= round;
    }

    /// <summary>
    /// Whether a loader name is one of the hero's own animation resources.
    /// </summary>
    public static bool IsHeroAssets(string loaderName)
    {
        PlayerView view = PlayerView;
        return view != null && view.GetAniResIDList().ContainsKey(loaderName);
    }

    /// <summary>
    /// A field of the hero's record by its name (gold, bind_gold, lv, ...); 0 for an unknown name.
    /// </summary>
    public T GetProperty<T>(string name)
    {
        if (_me == null || string.IsNullOrEmpty(name))
        {
            return default(T);
        }
        FieldInfo field = typeof(PlayerAllInfo).GetField(name);
        if (field == null)
        {
            return default(T);
        }
        return (T)Convert.ChangeType(field.GetValue(_me), typeof(T));
    }

    /// <summary>
    /// How much of a currency the hero holds; the currency is named as in its record.
    /// </summary>
    public int GetPlayerMoney(string type)
    {
        return GetProperty<int>(type);
    }

    /// <summary>
    /// Whether the server has opened the function (panel) with this id for the hero.
    /// </summary>
    public bool CheckOwnFunction(int id)
    {
        return OwnPanelList.FindIndex(e => e.id == id) != -1;
    }

    public bool isOpenUI(int id)
    {
        // 0 is no function (FunctionHider.FunctionModule.None): always open.
        return id == 0 || CheckOwnFunction(id);
    }

    public List<BuffData> MyBuff()
    {
        if (heroVO == null)
        {
            return new List<BuffData>();
        }
        return heroVO.buffVO.getBuffList();
    }

    /// <summary>
    /// Uses the chosen HP or MP potion when the hero's HP or MP falls under the set share.
    /// </summary>
    public void UpdateAutoRecovery()
    {
        if (isDead())
        {
            return;
        }
        AutoAtkSettingData setting = SettingManager.instance.autoAtkData;
        if (setting.IsHPProtected == 1 && heroVO.maxHP > 0 && (float)heroVO.curHP / heroVO.maxHP < setting.LimitHPValue)
        {
            ManagerTemplate<ItemManager>.instance.UseBackPackGoodsInOtherPanel(setting.HPItemID);
        }
        if (setting.IsMPProtected == 1 && heroVO.maxMP > 0 && (float)heroVO.curMP / heroVO.maxMP < setting.LimitMPValue)
        {
            ManagerTemplate<ItemManager>.instance.UseBackPackGoodsInOtherPanel(setting.MPItemID);
        }
    }

    private string AutoAtkSkillKey(string skillId)
    {
        return "AutoATKSkill_" + GetPlayerID() + "_" + skillId;
    }

    public bool IsSetAsAutoATKSkill(string skillId)
    {
        return PlayerPrefs.GetString(AutoAtkSkillKey(skillId)) == "1";
    }

    /// <summary>
    /// Stores "1" for a skill that auto attack uses, an empty string for one it does not.
    /// </summary>
    public void SetAsAutoATKSkill(string skillId, string value)
    {
        PlayerPrefs.SetString(AutoAtkSkillKey(skillId), value);
    }

    /// <summary>
    /// The gem column of an equipment slot: the hero's own, or the one last fetched for another
    /// player.
    /// </summary>
    public GemstoneColumnInfo StoneTipsProperty(InvGameItem.Slot slot, bool isMyEquipment)
    {
        GemstoneInfoResp resp = isMyEquipment ? nGemstoneInfoResp : null;
        if (resp == null || resp.gemstone_column_info == null)
        {
            return null;
        }
        return Array.Find(resp.gemstone_column_info, e => e.column == (byte)slot);
    }

    /// <summary>
    /// 0: the title is not owned; 1: owned and shown; 2: owned.
    /// </summary>
    public int getTitleState(int id)
    {
        if (nTitleInfoResp == null)
        {
            return 0;
        }
        if (nTitleInfoResp.current != null && Array.IndexOf(nTitleInfoResp.current, id) != -1)
        {
            return 1;
        }
        if (nTitleInfoResp.owned != null && Array.Exists(nTitleInfoResp.owned, e => e.id == id))
        {
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// The hero's progress on a title condition; -1 when the server sent none for it.
    /// </summary>
    public int getCurProcessTitle(int cond)
    {
        if (titleProcess != null)
        {
            foreach (TitleProcess p in titleProcess)
            {
                if (p.type == cond)
                {
                    return p.num;
                }
            }
        }
        return -1;
    }

    #endregion

    #region configs

    public Buffcfg GetBuffCfg(long id)
    {
        return _bufftpl == null ? null : _bufftpl.data.Find(e => e.id == id);
    }

    public Powercfg GetPowerCfg(string propertyName)
    {
        return _powertpl == null ? null : _powertpl.data.Find(e => e.propertyname == propertyName);
    }

    public Titlecfg GetTitleCfg(int id)
    {
        return _titletpl == null ? null : _titletpl.data.Find(e => e.id == id);
    }

    public FunctionOpenCfg GetFuncOpenCfg(int id)
    {
        return _funcOpentpl == null ? null : _funcOpentpl.data.Find(e => e.id == id);
    }

    public Playerlvcfg GetPlayerlvCfg(int level, int career)
    {
        return _playerlvtpl == null ? null : _playerlvtpl.data.Find(e => e.level == level && e.career == career);
    }

    public Meridianscfg GetMeridiansCfg(int cfgId)
    {
        return _meridianstpl == null ? null : _meridianstpl.data.Find(e => e.cfgId == cfgId);
    }

    /// <summary>
    /// The last meridian: the one with no next.
    /// </summary>
    public int getMaxMeridiansId()
    {
        Meridianscfg last = _meridianstpl == null ? null : _meridianstpl.data.Find(e => e.nextCfgId == 0);
        return last == null ? 0 : last.cfgId;
    }

    public AutoAtkSkillCfg GetMyAutoATKSkillCfg()
    {
        return _autoAtkSkilltpl == null || _me == null ? null : _autoAtkSkilltpl.data.Find(e => e.career == _me.career);
    }

    #endregion

    #region responses

    private void _OnPlayerInfoResp(params object[] args)
    {
        PlayerResponsePlayerInfoResp resp = args[1] as PlayerResponsePlayerInfoResp;
        _me = resp.info;
        if (avatarData == null)
        {
            GameObject go = Pool.Get(PlayerData.PlayerType.Player.ToString(), ResConfig.MAP_PLAYER_VIEW, null);
            go.name = _me.id.ToString() + PlayerData.PlayerType.Player.ToString();
            PlayerVO vo = go.GetComponent<PlayerVO>();
            vo.InitData(_me);
            avatarData = MapAvatarData.CreateAvatarData(vo, go, true);
        }
        else
        {
            heroVO.playerInfo = _me;
        }
        EventManager.instance.DispatchEvent(EventManager.instance, GameEvent.GET_HERO_INFO);
        EventManager.instance.DispatchEvent(this, GameEvent.UPDATE_PLAYER_INFO);
        if (_isFirstInfo)
        {
            _isFirstInfo = false;
            StateMachine.Instance.Event(GameState.GetPlayerInfoSuc);
        }
    }

    private void _OnOtherPlayerInfoResp(params object[] args)
    {
        PlayerGetOtherPlayerInfoResp resp = args[1] as PlayerGetOtherPlayerInfoResp;
        EventManager.instance.DispatchEvent(this, "FETCH_TARGET_PLAYER_DATA", resp.player_info);
    }

    /// <summary>
    /// Number changes of a record: each index names the field it sets (PlayerProperty).
    /// </summary>
    private void _OnChangeInt64Resp(params object[] args)
    {
        PlayerChangeAttributeForInt64Resp resp = args[1] as PlayerChangeAttributeForInt64Resp;
        if (_me == null || resp.obj_id != _me.id)
        {
            return;
        }
        short oldLv = _me.lv;
        foreach (PlayerChangeInt64 change in resp.change_list)
        {
            SetField(((PlayerProperty.IntPropertyUpdateType)change.index).ToString(), change.data);
        }
        EventManager.instance.DispatchEvent(this, GameEvent.UPDATE_PLAYER_INFO);
        EventManager.instance.DispatchEvent(this, "ROLE_PROPERTY");
        if (_me.lv != oldLv)
        {
            EventManager.instance.DispatchEvent(this, "PLAYER_LEVEL_UP");
        }
    }

    private void _OnChangeStringResp(params object[] args)
    {
        PlayerChangeAttributeForStringResp resp = args[1] as PlayerChangeAttributeForStringResp;
        if (_me == null || resp.obj_id != _me.id)
        {
            return;
        }
        foreach (PlayerChangeString change in resp.change_list)
        {
            PlayerProperty.StringPropertyUpdateType type = (PlayerProperty.StringPropertyUpdateType)change.index;
            if (type == PlayerProperty.StringPropertyUpdateType.nickName)
            {
                heroVO.UpdateNickName(change.data);
                SetField("nick_name", change.data);
            }
            else
            {
                SetField(type.ToString(), change.data);
            }
        }
        EventManager.instance.DispatchEvent(this, GameEvent.UPDATE_PLAYER_INFO);
    }

    private void SetField(string name, object value)
    {
        FieldInfo field = typeof(PlayerAllInfo).GetField(name);
        if (field != null)
        {
            field.SetValue(_me, Convert.ChangeType(value, field.FieldType));
        }
    }

    private void _OnBuffChangeResp(params object[] args)
    {
        PlayerBuffChangeResp resp = args[1] as PlayerBuffChangeResp;
        if (heroVO == null)
        {
            return;
        }
        foreach (PlayerBuffInfo info in resp.buff_info)
        {
            if (heroVO.buffVO.hasBuff(info.buffid))
            {
                heroVO.buffVO.updateBuff(info.buffid, info);
            }
            else
            {
                heroVO.buffVO.addBuff(info.buffid, info, GetBuffCfg(info.buffcid));
            }
        }
        EventManager.instance.DispatchEvent(this, "TOWN_BUFF_UPDATE");
    }

    private void _OnBuffDelResp(params object[] args)
    {
        PlayerBuffDelResp resp = args[1] as PlayerBuffDelResp;
        if (heroVO == null)
        {
            return;
        }
        foreach (long id in resp.buffid)
        {
            heroVO.buffVO.removeBuff(id);
        }
        EventManager.instance.DispatchEvent(this, "TOWN_BUFF_UPDATE");
    }

    private void _OnTitleInfoResp(params object[] args)
    {
        nTitleInfoResp = args[1] as TitleInfoResp;
        DesignNamePanel dnp = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.REWARD_DESIGN_NAME) as DesignNamePanel;
        if (dnp != null)
            dnp.UpdateTitle();
    }

    private void _OnTitleProcessResp(params object[] args)
    {
        titleProcess = (args[1] as TitleProcessResp).title_procesess;
    }

    private void _OnGemstoneInfoResp(params object[] args)
    {
        nGemstoneInfoResp = args[1] as GemstoneInfoResp;
    }

    private void _OnUpMeridiansResp(params object[] args)
    {
        PlayerUpMeridiansResp resp = args[1] as PlayerUpMeridiansResp;
        if (_me != null)
        {
            _me.meridians = resp.cur_meridians;
        }
        EventManager.instance.DispatchEvent(this, "MERIDIANS_INFO_UPDATE");
    }

    private void _OnPracticeQueryResp(params object[] args)
    {
        practice = args[1] as PracticeQueryResp;
        EventManager.instance.DispatchEvent(this, "MERIDIANS_GET_PRACTICE_INFO_COM");
    }

    /// <summary>
    /// The functions the server has opened: the first list is the hero's own list; a function that
    /// opens later is shown to the player as it opens.
    /// </summary>
    private void _OnPanelOpenResp(params object[] args)
    {
        PanelOpenResp resp = args[1] as PanelOpenResp;
        bool isFirstList = OwnPanelList.Count == 0;
        foreach (PanelId pid in resp.panel_ids)
        {
            int index = OwnPanelList.FindIndex(e => e.id == pid.id);
            if (index != -1)
            {
                OwnPanelList[index] = pid;
                continue;
            }
            OwnPanelList.Add(pid);
            if (!isFirstList)
            {
                EventManager.instance.DispatchEvent(this, "TOWN_PANLE_FUN_OPEN", pid);
            }
        }
        EventManager.instance.DispatchEvent(this, "PLAYER_GET_OWN_FUNC_LIST");
    }

    #endregion
}
