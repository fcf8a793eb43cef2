/*
 * Data side of one map entity (player, pet, monster or NPC), attached as a component beside its
 * PlayerView. One of the InitData overloads must run first. Each sets the entity type, seeds the
 * current and target grid cells, fills playerInfo, loads buffs into buffVO and marks the object as
 * initialised. After that, setters push changes outward: a changed current cell asks the view to
 * recheck cover, and a new target cell drives the PlayerMoveController of any entity that is not
 * the local player. Outlook entries live in a lazily created dictionary that feeds the view. Reset
 * returns the object to an uninitialised state.
 */
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class PlayerVO : MonoBehaviour
{
    private long config_id;    //NPC-FUNC 配置ID  NPC-THEME 配置ID MOnster-GEN 配置ID 
    private long owner_id;
    private int mineCount = 0;
    private int kingdom = 0;
    private NpcExtra[] npcExtraInfo;
    /// <summary>
    /// Set by whichever InitData overload ran. Speed and the TurnEffect-free code paths here branch
    /// on it.
    /// </summary>
    private PlayerData.PlayerType pType;
    /// <summary>
    /// Null until OutLookDict is first read, and set back to null by Reset. TitleList, isRide and
    /// weaponOutlook read this field directly, so they never create it.
    /// </summary>
    private Dictionary<byte, OutlookPopertyList> _OutLookDict;
    /// <summary>
    /// InitData(PlayerAllInfo) and Reset replace this object outright. The other InitData overloads
    /// copy into the existing object through the PlayerData.Map helpers.
    /// </summary>
    public PlayerAllInfo playerInfo = new PlayerAllInfo();

    private PlayerView view;

    private Vector2 _curgridPos;

    private Vector2 _toGridPos;

    /// <summary>
    /// Cache for Speed. A value of 0 means it has not been computed yet, and Reset clears it.
    /// </summary>
    private float stepSpeed = 0;

    private bool IsInited = false;

    private long moveEndTime;

    public BuffVO buffVO = new BuffVO();

    /// <summary>
    /// Cleared by RefreshOutlook and Reset. Outside those two methods it is only changed from
    /// outside this class.
    /// </summary>
    public short IsMoveStop = 0;

    private PlayerMoveController PlayerMoveControl;

    /// <summary>
    /// Stays 1 when InitData(PlayerAllInfo) is used, because that overload sets no direction.
    /// </summary>
    int init_dir = 1;

    public short synDirection;//同步的方向坐标;

    public bool IsShowedFightMark = false;


    public PlayerData.PlayerType type
    {
        get { return pType; }
    }

    public int InitDIR
    {
        get { return init_dir; }
    }

    public long ResConfigID
    {
        get { return config_id; }
    }

    public long OwnerID
    {
        get { return owner_id; }
    }

    public int MineCount
    {
        get { return mineCount; }
        set { mineCount = value; }
    }

    public int Kingdom
    {
        get
        {
            // Only the local player takes its kingdom from the cross-server response, falling back
            // to 1 before that response exists. Other entities return the value stored by
            // InitData(PlayerInfo), and 0 otherwise.
            if (PlayerManager.instance.isMe(this))
            {
                if (CrossServiceBattleManager.instance.nCrossMyInfoResp == null)
                {
                    return 1;
                }
                else
                {
                    return CrossServiceBattleManager.instance.nCrossMyInfoResp.kingdom;
                }
            }

            return kingdom;
        }

    }

    public int ServerNO
    {
        get { return playerInfo.server_no; }
    }



    #region PlayerInfo

    public int infoSpeed
    {
        get
        {
            //Speed
            return playerInfo.run_speed;
        }
    }

    public int career { get { return playerInfo.career; } }
    public int sex { get { return playerInfo.sex; } }
    public int level { get { return playerInfo.lv; } }

    public string nickName{
        get{ return  playerInfo.nick_name;}
        set
        {
            playerInfo.nick_name = value;
        }
    }
    public string guildName { get { return playerInfo.guild_name; } }
    public long playerID { get { return playerInfo.id; } }
    public int bindCoin { get { return playerInfo.bind_coin; } }
    public int coin { get { return playerInfo.coin; } }
    public int bindGold { get { return playerInfo.bind_gold; } }
    public int gold { get { return playerInfo.gold; } }
    public long exp { get { return playerInfo.exp; } }
    public int sta { get { return playerInfo.sta; } }
    /// <summary>
    /// Filled only by InitData(PlayerInfo).
    /// </summary>
    public short pk_honor { get; set; }

    #endregion

    //初始化数据
    public void InitData(PlayerAllInfo info)
    {
        // This overload keeps the passed record itself as playerInfo and reads buffs from
        // buff_infos. It does not set init_dir, kingdom or mineCount.
        pType = PlayerData.PlayerType.Player;
        playerInfo = info;


        // curGridPos is set before toGridPos. The toGridPos setter then asks a non-local entity's
        // move controller to go to the cell it already stands on, rather than to a stale target.
        curGridPos = new Vector2(info.x, info.y);
        toGridPos = curGridPos;

        for (int i = 0; i < info.buff_infos.Length; i++)
        {
            PlayerBuffInfo buffInfo = info.buff_infos[i];
            buffVO.addBuff(buffInfo.buffid, buffInfo, PlayerManager.instance.GetBuffCfg(buffInfo.buffcid));
        }

        IsInited = true;
    }




    //初始化数据
    public void InitData(PlayerInfo info)
    {
        // Unlike the PlayerAllInfo overload, this one maps the network fields into the existing
        // playerInfo and builds buffs from effect entries.
        pType = PlayerData.PlayerType.Player;
        init_dir = info.dir;

        kingdom = info.kingdom;
        mineCount = info.mine;

        curGridPos = new Vector2(info.pos_x, info.pos_y);
        toGridPos = curGridPos;

        pk_honor = info.pk_honor;

        PlayerData.MapPlayerInfo(playerInfo, info);
        InitBuffData(info.effects);
        IsInited = true;
    }

    /// <summary>
    /// For pets, config_id holds the pet document id and owner_id links the pet to its owner.
    /// </summary>
    public void InitData(PetInfo info)
    {
        pType = PlayerData.PlayerType.Pet;

        owner_id = info.owner_id;
        init_dir = info.dir;
        config_id = info.pet_doc_id;

        curGridPos = new Vector2(info.pos_x, info.pos_y);
        toGridPos = curGridPos;

        PlayerData.MapPetInfo(playerInfo, info);
        InitBuffData(info.effects);
        IsInited = true;
    }

    public void InitData(MonInfo info)
    {
        // For monsters, config_id holds the monster id. Speed uses this monster's own run_speed.
        pType = PlayerData.PlayerType.Monster;
        init_dir = info.dir;

        config_id = info.monster_id;

        curGridPos = new Vector2(info.pos_x, info.pos_y);
        toGridPos = curGridPos;

        PlayerData.MapMonsterInfo(playerInfo, info);
        InitBuffData(info.effects);
        IsInited = true;
    }

    public void InitData(NpcInfo info)
    {
        // NPCs take their facing from NPC config instead of the message, and load no buffs.
        pType = PlayerData.PlayerType.NPC;

        //非静止类型朝向数据
        init_dir = ManagerTemplate<NpcManager>.instance.getNpcData(info.npc_doc_id).direction;  

        config_id = info.npc_doc_id;

        curGridPos = new Vector2(info.pos_x, info.pos_y);
        toGridPos = curGridPos;
        npcExtraInfo = info.extra;
        PlayerData.MapNPCInfo(playerInfo, info);
        IsInited = true;
    }



    //初始化Buff
    private void InitBuffData(EffectInfo[] effectInfo)
    {
        // Each effect becomes a PlayerBuffInfo carrying only the id and the config id. Effects
        // whose config lookup returns null are dropped by BuffVO.addBuff.
        foreach (EffectInfo info in effectInfo)
        {
            PlayerBuffInfo pInfo = new PlayerBuffInfo();
            pInfo.buffid = info.effect_id;
            pInfo.buffcid = info.effect_cid;
            buffVO.addBuff(pInfo.buffid, pInfo, PlayerManager.instance.GetBuffCfg(pInfo.buffcid));
        }
    }

    public bool HasDisableBuff()
    {
        return buffVO.HasDisableBuff();
    }

    //刷新外观
    public void RefreshOutlook()
    {
        // Rebuilds the look from outlook data, then clears the move-stop flag.
        InitOutlookInfo();
        IsMoveStop = 0;
    }

    /// <summary>
    /// Does nothing when the record has no outlook data.
    /// </summary>
    private void InitOutlookInfo()
    {
        if (playerInfo.outlook_property == null)
        {
            return;
        }

        // The dictionary is seeded from playerInfo only while it is empty, and the first entry for
        // each property_id wins. Once entries exist, later calls just re-push them, so changes
        // made by UpdateOutlookData are not overwritten.
        if (OutLookDict.Count == 0)
        {
            for (int i = 0; i < playerInfo.outlook_property.Length; i++)
            {
                OutlookPopertyList outlook = playerInfo.outlook_property[i];
                if (!_OutLookDict.ContainsKey(outlook.property_id))
                {
                    _OutLookDict.Add(outlook.property_id, outlook);
                }
            }
        }

        //刷新OutLook
        foreach (OutlookPopertyList outlookInfo in _OutLookDict.Values)
        {
            playerView.UpdatePlayerOutLook(outlookInfo);
        }
    }


    public void UpdateOutlookData(OutlookPopertyList outlookData)
    {
        // The indexer adds a new property or replaces an existing one.
        OutLookDict[outlookData.property_id] = outlookData;
        playerView.UpdatePlayerOutLook(outlookData);
    }

    /// <summary>
    /// Creates the dictionary on first access. GetOutLook and HasClothes go through here, so they
    /// create it as a side effect.
    /// </summary>
    public Dictionary<byte, OutlookPopertyList> OutLookDict
    {
        get
        {
            if (_OutLookDict == null)
            {
                _OutLookDict = new Dictionary<byte, OutlookPopertyList>();
            }
            return _OutLookDict;
        }
    }


    /// <summary>
    /// Returns the NAME_COLOR outlook entry, or null when the dictionary was never created or lacks
    /// that key.
    /// </summary>
    public OutlookPopertyList TitleList
    {
        get
        {
            if (_OutLookDict == null)
            {
                return null;
            }

            if (!_OutLookDict.ContainsKey((byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_NAME_COLOR))
            {
                return null;
            }

            return _OutLookDict[(byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_NAME_COLOR];
        }
    }

    public OutlookPopertyList GetOutLook(PlayerData.OutlookProperty property)
    {
        if (OutLookDict.ContainsKey((byte) property))
        {
            return OutLookDict[((byte) property)];
        }

        return null;
    }


    public bool HasClothes()
    {
        return GetOutLook(PlayerData.OutlookProperty.OUTLOOK_PROPERTY_CLOTHES) != null;
    }

    /// <summary>
    /// Looks up the PlayerView component once and caches it. If the lookup comes back null, it is
    /// repeated on the next access.
    /// </summary>
    public PlayerView playerView
    {
        get
        {
            if (view == null)
            {
                view = this.gameObject.GetComponent<PlayerView>();
            }
            return view;
        }
    }

    public Vector2 curGridPos
    {
        get { return _curgridPos; }
        set
        {
            // Both the store and the cover recheck are skipped when the cell is unchanged.
            if (_curgridPos != value)
            {
                _curgridPos = value; 
                this.playerView.checkInCover();
            }

        }
    }

    public Vector2 toGridPos
    {
        get { return _toGridPos; }
        set
        {
            // The target is always stored. Only entities other than the local player are moved
            // from here. The controller lookup is cached once it succeeds.
            _toGridPos = value;
            //非自己的 不需要计算
            if (!PlayerManager.instance.isMe(this))
            {
                if (PlayerMoveControl == null)
                {
                    PlayerMoveControl = this.GetComponent<PlayerMoveController>();
                }
                if (PlayerMoveControl != null)
                {
                    PlayerMoveControl.MoveToGrid(_toGridPos);
                }
            }
        }
    }


    public int maxHP { get { return playerInfo.hp_lim; } set { playerInfo.hp_lim = value; } }

    public int maxMP { get { return playerInfo.mp_lim; } set { playerInfo.mp_lim = value; } }

    public int curMP
    {
        // Negative values read as 0.
        get { return playerInfo.mp <= 0 ? 0 : playerInfo.mp; }
        // Negative values are stored as 0, for example assigning -5 stores 0.
        set { playerInfo.mp = value <= 0 ? 0 : value; }
    }
    public int curHP
    {
        get { return playerInfo.hp <= 0 ? 0 : playerInfo.hp; }
        set { playerInfo.hp = value <= 0 ? 0 : value; }
    }

    public long PKValue { get { return playerInfo.pk_value; } }

    public long team_id { get { return playerInfo.team_id; } }

    /**
     * 移动速度  每格秒数　 
     */
    public float Speed
    {
        // Seconds per grid step, computed once and then cached until Reset.
        get
        {
            if (stepSpeed == 0)
            {

                // Non-monsters all use a fixed 330. Only monsters use their run_speed.
                float speedValue = type != PlayerData.PlayerType.Monster ? 330 : this.playerInfo.run_speed;

                float gridSpeed = speedValue * 0.024f;

                // Worked example for 330: gridSpeed is 330 × 0.024 = 7.92, so the step time is
                // 0.09375 / 7.92 ≈ 0.0118.
                stepSpeed = 0.09375f / gridSpeed;
            }

            return stepSpeed;
        }
    }

    public long toGridTime { get { return moveEndTime; } set { moveEndTime = value; } }

    public bool HasInited
    {
        get { return IsInited; }
    }



    /// <summary>
    /// Clears the caches, outlook, buffs and record. The entity type, config and owner ids,
    /// kingdom, grid cells and cached view are left as they were.
    /// </summary>
    public void Reset()
    {
        IsInited = false;
        stepSpeed = 0;
        _OutLookDict = null;
        IsMoveStop = 0;
        mineCount = 0;
        buffVO.Reset();
        playerInfo = new PlayerAllInfo();
    }

    internal bool isDead()
    {
        // curHP clamps negatives to 0, so this is true exactly when HP is 0.
        return this.curHP <= 0;
    }

    public bool HasGuild()
    {
        // A guild needs both a non-empty name and a positive id.
        return !string.IsNullOrEmpty(playerInfo.guild_name) && playerInfo.guild_id > 0;
    }

    //玩家当前拥有的所有货币，绑钻+钻石
    public long AllCoin()
    {
        // The sum is returned as long.
        return this.coin + this.bindCoin;
    }

    /// <summary>
    /// True only when a RIDE outlook entry exists and its cfg_id is non-zero.
    /// </summary>
    public bool isRide
    {
        get
        {
            if (_OutLookDict == null)
            {
                return false;
            }

            if (!_OutLookDict.ContainsKey((byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_RIDE))
            {
                return false;
            }

            if (_OutLookDict[(byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_RIDE].cfg_id == 0)
            {
                return false;
            }

            return true;

        }
    }

    /// <summary>
    /// Returns the WEAPONE outlook entry, or null when the dictionary was never created or lacks
    /// that key.
    /// </summary>
    public OutlookPopertyList weaponOutlook
    {
        get
        {
            if (_OutLookDict == null)
            {
                return null;
            }
            if (_OutLookDict.ContainsKey((byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WEAPONE))
            {
                return _OutLookDict[(byte) PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WEAPONE];
            }


            return null;
        }
    }

    /// <summary>
    /// Stores the new count and redraws the name label when a view is present.
    /// </summary>
    public void UpdateMine(short number)
    {
        mineCount = number;
        if (playerView != null)
            playerView.UpdatePlayerName();
    }

    /// <summary>
    /// The nickName setter writes into playerInfo, then the label is redrawn.
    /// </summary>
    public void UpdateNickName(string name)
    {
        nickName = name;
        if (playerView != null)
            playerView.UpdatePlayerName();
    }
}
