/*
 * Tracks monsters that the server reports and builds pooled scene avatars for them only when they
 * are needed. Sync messages put each entering monster's MonInfo into monEnterDict. Hurt, move and
 * sight checks push ids into monsterInitQueue, and Update builds at most one queued monster per
 * call. Once the queue is empty, Update rescans the pending monsters. A built monster leaves
 * monEnterDict and is registered in monsterInfoDict and with MapAvatarManager. Removal and death
 * messages clear the dictionaries, and ticking starts only after the scene-initialised event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NetProtocol;
using System.IO;
using PrireLin.Managers;
using Config;
using PrireLin;
using PrireLin.Interfaces;
using com.game.module.scene;

//怪物管理器
public class MonsterManager : ManagerTemplate<MonsterManager>, ITickObject
{
    public enum MonsterType
    {
        none,
        normal,//普通怪
        super,//精英怪
        boss,//BOSS怪
    }
    /// <summary>
    /// Holds the view data of built monsters, keyed by server id. createMonster adds entries, and
    /// removal or death messages drop them.
    /// </summary>
    private Dictionary<long, PlayerVO> monsterInfoDict = new Dictionary<long, PlayerVO>();//已经有信息的对象
    /// <summary>
    /// Holds server data for monsters that are known but not yet built. Hurt and move messages
    /// update these records in place, so a monster starts from current values when it is built.
    /// </summary>
    public Dictionary<long, MonInfo> monEnterDict = new Dictionary<long, MonInfo>();//收到找的向量数据但是还没有加载的
    private MonDataTbl monsterTbl;
    public static bool IsShowLog = false;
    /// <summary>
    /// Registers the four server message handlers and the scene listener; OnDispose removes them
    /// with the same delegates and then resets. A missing monster table is only logged.
    /// </summary>
    protected override void OnInit()
    {
        monsterTbl = DataManager.instance.GetData<MonDataTbl>(ResConfig.TPL_MONSTER);
        if (monsterTbl == null)
        {
            DaltaVo.LogError("Error: monsterTpl Config File.", string.Empty);
        }
        ProtocolManager.instance.AddProtocolListener(12404, _OnUpdateMonsterState);
        ProtocolManager.instance.AddProtocolListener(12102, _OnMonsterSyn);
        ProtocolManager.instance.AddProtocolListener(12302, _OnMonsterMove);
        ProtocolManager.instance.AddProtocolListener(12403, _OnMonsterHurt);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
    }
    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(12404, _OnUpdateMonsterState);
        ProtocolManager.instance.RemoveProtocolListener(12102, _OnMonsterSyn);
        ProtocolManager.instance.RemoveProtocolListener(12302, _OnMonsterMove);
        ProtocolManager.instance.RemoveProtocolListener(12403, _OnMonsterHurt);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnSceneEntered);
        reset();
    }
    void OnSceneEntered(params object[] args)
    {
        // Update is not driven until this event has registered the manager as a tick object.
        PrireLin.ZALMERIOBaseEngine.AddTickObject(MonsterManager.instance);
    }
    public Queue<long> monsterInitQueue = new Queue<long>();
    /// <summary>
    /// Builds at most one queued monster per call, so twenty entering monsters take twenty calls. A
    /// queued id whose pending entry was removed meanwhile is dropped. The sight rescan runs only
    /// when the queue is empty.
    /// </summary>
    public void Update()
    {
        if (MapSceneManager.IsSceneLoaded == false)
        {
            return;
        }
        if (monsterInitQueue.Count > 0)
        {
            long id = monsterInitQueue.Dequeue();
            if (monEnterDict.ContainsKey(id))
            {
                createMonster(monEnterDict[id]);
            }
        }
        else
        {
            UpdateMonsterSight();
        }

    }
    private void _OnMonsterHurt(params object[] args)
    {

        MapSkillHurtResp hurtData = args[1] as MapSkillHurtResp;
        for (int i = 0; i < hurtData.hurt_list.Length; i++)//受击列表
        {
            HurtList12403 model = hurtData.hurt_list[i];
            // For a monster target with no avatar, the pending record's hp becomes the pre-hit hp
            // minus damage (500 - 120 = 380), so the monster is built with the right value.
            if (model.type == (int)PlayerData.PlayerType.Monster)
            {
                MapAvatarData monster = getAvatarData(model.hurted_id);
                if (monster == null)
                {
                    if (monEnterDict.ContainsKey(model.hurted_id))
                    {
                        monEnterDict[model.hurted_id].cur_hp = model.befor_hp - model.hurt_value;
                        monEnterDict[model.hurted_id].max_hp = model.max_hp;
                    }
                    else
                    {
                        DaltaVo.LogError("  Monster Hurt  Not Found Monster     :" + model.hurted_id, string.Empty);
                    }

                }
            }
            else if (model.attack_type == (int)PlayerData.PlayerType.Monster && ManagerTemplate<PlayerManager>.instance.isMe(model.hurted_id, (PlayerData.PlayerType)model.type))
            //如果是怪物攻击的主角
            {
                // A monster that hits the hero is queued through the isAttacker flag, so it gets
                // built even outside the hero's sight area.
                MapAvatarData monster = getAvatarData(model.attack_id);
                if (monster == null)
                {
                    if (monEnterDict.ContainsKey(model.attack_id))
                    {
                        CheckToCreate(monEnterDict[model.attack_id], true);
                    }

                }
            }
        }
    }
    private void _OnUpdateMonsterState(params object[] args)
    {
        MapRefreshObjResp statusResp = args[1] as MapRefreshObjResp;
        if (statusResp.obj_type == (int)PlayerData.PlayerType.Monster)
        {
            MapAvatarData monster = ManagerTemplate<MapAvatarManager>.instance.getAvatarData(statusResp.obj_id, (PlayerData.PlayerType)statusResp.obj_type);
            // Only status 1 is handled, as death; other statuses are ignored. The pending record
            // is dropped so the monster is never built. A built monster gets zero hp and leaves
            // monsterInfoDict, but its avatar is not recycled here.
            if (statusResp.status == 1)//死亡
            {
                if (monEnterDict.ContainsKey(statusResp.obj_id))
                {
                    monEnterDict.Remove(statusResp.obj_id);
                }
                if (monster != null)
                {
                    monster.PlayerVO.curHP = 0;

                    if (monsterInfoDict.ContainsKey(statusResp.obj_id))
                    {
                        monsterInfoDict.Remove(statusResp.obj_id);
                    }
                    else
                    {
                        DaltaVo.LogError("----mon dead------dict---del---not found--: " + statusResp.obj_id, string.Empty);
                    }
                }
            }
        }
    }
    private void _OnMonsterSyn(params object[] args)
    {
        MapMonsterSynResp gs = args[1] as MapMonsterSynResp;
        // An entering id that already has an avatar or a pending record is replaced, so a repeated
        // entry rebuilds from the fresh data.
        if (gs.mon_enter_info.Length > 0)
        {
            if (IsShowLog)
            {
                TipsManager.ShowOTTip("entermon", gs.mon_enter_info.Length.ToString());
            }
            foreach (var info in gs.mon_enter_info)
            {
                MapAvatarData monsterAvatar = getAvatarData(info.id);
                if (monsterAvatar != null)
                {
                    if (IsShowLog)
                    {
                        TipsManager.ShowOTTip("sameMonster");
                    }
                    ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(monsterAvatar);
                }
                if (monEnterDict.ContainsKey(info.id))
                {
                    TipsManager.ShowOTTip("sameMonster");
                    monEnterDict[info.id] = info;
                }
                else
                {
                    monEnterDict.Add(info.id, info);
                }
                // The id is queued only when in sight; otherwise it waits in monEnterDict for a
                // later rescan or move.
                CheckToCreate(info);
            }

        }

        // Removed ids leave both dictionaries and any avatar is recycled. An id still in the queue
        // is skipped in Update because its pending entry is gone.
        if (gs.del_mon_ids.Length > 0)
        {
            if (IsShowLog)
            {
                TipsManager.ShowOTTip("existmon", gs.del_mon_ids.Length.ToString());
            }

            foreach (long monsterID in gs.del_mon_ids)
            {
                if (monEnterDict.ContainsKey(monsterID))
                {
                    monEnterDict.Remove(monsterID);
                }
                if (monsterInfoDict.ContainsKey(monsterID))
                {
                    monsterInfoDict.Remove(monsterID);
                }
                MapAvatarData monsterAvatar = getAvatarData(monsterID);
                if (monsterAvatar != null)
                {

                    ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(monsterAvatar);
                }
            }
        }
    }
    /// <summary>
    /// Takes the record out of monEnterDict first. If the id already has a built monster, its
    /// avatar is recycled and its entry removed, so the Add at the end does not throw on a
    /// duplicate key.
    /// </summary>
    private void createMonster(MonInfo info)
    {
        if (monEnterDict.ContainsKey(info.id))
        {
            monEnterDict.Remove(info.id);
        }
        if (monsterInfoDict.ContainsKey(info.id))
        {
            MapAvatarData monsterAvatar = getAvatarData(info.id);
            if (monsterAvatar != null)
            {
                ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(monsterAvatar);
            }
            if (monsterInfoDict.ContainsKey(info.id))
            {
                monsterInfoDict.Remove(info.id);
            }
        }

        // The object name joins the config id with the type name; for example, monster_id 1001
        // gives 1001Monster.
        String name = info.monster_id.ToString() + PlayerData.PlayerType.Monster.ToString();
        GameObject go = Pool.Get(PlayerData.PlayerType.Monster.ToString(), ResConfig.MAP_MONSTER_VIEW);
        Debug.LogError(info.monster_id.ToString() + "    " + info.pos_x + "     " + info.dir);
        go.SetActive(true);
        go.name = name;


        PlayerVO playerVO = go.GetComponent<PlayerVO>();
        playerVO.InitData(info);

        // The avatar is registered under its id and the Monster type, which is what getAvatarData
        // queries by.
        MapAvatarData md = MapAvatarData.CreateAvatarData(playerVO, go);
        ManagerTemplate<MapAvatarManager>.instance.addAvatarData(md);
        monsterInfoDict.Add(info.id, md.PlayerVO);
    }
    public MapAvatarData getAvatarData(long id)
    {
        return ManagerTemplate<MapAvatarManager>.instance.getAvatarData(id, PlayerData.PlayerType.Monster);
    }
    private void _OnMonsterMove(params object[] args)
    {
        MapMonsterWalkResp wr = (args[1] as MapMonsterWalkResp);
        MapAvatarData md = getAvatarData(wr.monster_id);
        // A built monster gets a target grid position, a travel time equal to its speed value and
        // the stop flag from the message's mode. An unbuilt monster has its pending position and
        // direction updated and is rechecked, since the move may bring it into sight.
        if (md != null)
        {
            PlayerVO player = md.PlayerVO;
            player.toGridPos = new Vector2(wr.pos_x, wr.pos_y);
            player.toGridTime = player.infoSpeed;
            player.IsMoveStop = wr.mode;
        }
        else
        {
            if (monEnterDict.ContainsKey(wr.monster_id))
            {
                monEnterDict[wr.monster_id].pos_x = wr.pos_x;
                monEnterDict[wr.monster_id].pos_y = wr.pos_y;
                monEnterDict[wr.monster_id].dir = wr.dir;
                CheckToCreate(monEnterDict[wr.monster_id]);
            }
            else
            {
                DaltaVo.LogError(wr.monster_id + "------monsterMove--miss-----monster---", string.Empty);
            }
        }
    }
    public void UpdateMonsterSight()
    {
        // CheckToCreate only enqueues, so monEnterDict is not modified while it is being
        // enumerated.
        foreach (MonInfo mon in monEnterDict.Values)
        {
            CheckToCreate(mon);
        }

    }

    private bool CheckToCreate(MonInfo info, bool isAttacker = false)
    {
        // Returns true when the id is queued or was already queued. The Contains check, which
        // scans the whole queue, keeps an id from being queued twice.
        if (ManagerTemplate<PlayerManager>.instance.IsInHeroSightArea(info.pos_x, info.pos_y) || isAttacker)
        {
            if (!monsterInitQueue.Contains(info.id))
            {
                monsterInitQueue.Enqueue(info.id);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// monsterInitQueue is not cleared, but Update drops its ids because their pending entries are
    /// gone.
    /// </summary>
    public void reset()
    {
        PrireLin.ZALMERIOBaseEngine.RemoveTickObject(MonsterManager.instance);
        monEnterDict.Clear();
        monsterInfoDict.Clear();
    }

    public MonData getMonsterData(long monsterConfigId)
    {
        // Searches the monster config table linearly by monId and returns the type's default when
        // no row matches.
        return monsterTbl.data.Find(e => { return e.monId == monsterConfigId; });
    }

}
