/*
 * Drives the local player's pet. Every second, MainLoop either keeps a living, active target and
 * attaches PetTargetSeeker, or picks the nearest eligible monster by grid distance; when none is
 * found it falls back to a FollowPlayer component. Player attack events can replace the target
 * under the type rules in OnPlayerAttack. The selectedTarget setter keeps selectedTargetVO in step
 * with the target object, and PetReAttackAction reads both. Skill use and pet walk requests go out
 * as ProtocolManager messages, and each skill result queues a PetReAttackAction that calls
 * StopFight once the target is gone or dead.
 */
using PrireLin;
using PrireLin.Managers;
using System.Collections.Generic;
using UnityEngine;
using System;
using NetProtocol;
using SimpleAI.Navigation;

/**
 * @Brief : 宠物玩家个人行为控制器
 */
public class MyPetManager : MonoBehaviour
{
    public const int PETSKILLID = 160001;//技能Id

    /// <summary>
    /// Grid distance above which CheckPullPet asks the server to walk the pet back beside the hero.
    /// </summary>
    private const int BACKDISTANCE = 7;

    private GameObject _selectedTarget;         // 当前选中的目标
    public  PlayerVO selectedTargetVO;          // 当前选中的目标的数据
    private PlayerVO _myPetVo;                  // 玩家的宠物

    public PlayerVO MyPetVO
    {
        get
        {
            // The component is looked up again on every read until one is found, then cached.
            if (_myPetVo == null)
            {
                _myPetVo = GetComponent<PlayerVO>();
            }
            return _myPetVo;
        }
    }

    public GameObject selectedTarget
    {
        set
        {
            // Clearing first means that a null target, or an object without PlayerVO, leaves
            // selectedTargetVO null.
            selectedTargetVO = null;
            if (value != null)
            {
                selectedTargetVO = value.GetComponent<PlayerVO>();
            }
            _selectedTarget = value;
        }
        get
        {
            return _selectedTarget;
        }
    }

    /// <summary>
    /// 通过事件回调
    /// </summary>
    /// <param name="args"></param>
    private void OnPlayerAttack(params object[] args)
    {
        GameObject target = args[0] as GameObject;
        this.OnPlayerAttack(target);
    }

    void Start()
    {
        EventManager.AddListener(EventManager.instance, "attack_target", OnPlayerAttack);

        // Swaps the player movement controller for navigation and position-update components, then
        // starts MainLoop one second later, repeating each second.
        Destroy(gameObject.GetComponent<PlayerMoveController>());
        gameObject.AddComponent<NavigationAgentComponent>();
        gameObject.AddComponent<UpdatePlayerPosition>();

        selectedTarget = null;

        InvokeRepeating("MainLoop", 1, 1);
    }

    void  OnDestroy()
    {
        EventManager.RemoveListener(EventManager.instance, "attack_target", OnPlayerAttack);
    }

    // 玩家点击攻击，切换宠物自动攻击的目标
    public void OnPlayerAttack(GameObject atkTarget)
    {
        PlayerVO targetVO = atkTarget.GetComponent<PlayerVO>();

        // With a current target, a click switches only when the rule for the current target's type
        // allows it; the guild flag and buff filters below apply only when there is no current
        // target.
        if (selectedTarget != null && selectedTargetVO != null)
        {
            bool doChangeTarget = false;

            switch (selectedTargetVO.type)
            {
                case PlayerData.PlayerType.Monster:
                    //鼠标点击的目标是玩家或宠物
                    if (targetVO.type == PlayerData.PlayerType.Player || targetVO.type == PlayerData.PlayerType.Pet)
                    {
                        doChangeTarget = true;
                    }
                    else//鼠标点击怪物
                    {
                        int selectEntityType = MonsterManager.instance.getMonsterData(selectedTargetVO.ResConfigID).type;
                        int targetEntityType = MonsterManager.instance.getMonsterData(targetVO.ResConfigID).type;

                        // Monster config types are compared as numbers. A clicked monster of type
                        // 3 is always taken, type 2 only when the current monster is type 1 or 2,
                        // and any other type never; for example, current type 1 with clicked type
                        // 2 switches, while current type 3 with clicked type 2 does not.
                        if (targetEntityType == 3)
                        {
                            doChangeTarget = true;
                        }
                        else if (targetEntityType == 2)
                        {
                            if (selectEntityType == 2 || selectEntityType == 1)
                                doChangeTarget = true;
                        }
                    }
                    break;

                case PlayerData.PlayerType.Pet:
                    if (targetVO.type == PlayerData.PlayerType.Player || targetVO.type == PlayerData.PlayerType.Pet)
                    {
                        doChangeTarget = true;
                    }
                    break;

                case PlayerData.PlayerType.Player:
                    if (targetVO.type == PlayerData.PlayerType.Player)
                    {
                        doChangeTarget = true;
                    }
                    break;

                // Current targets of any other type, such as NPCs, are always replaced.
                default:
                    doChangeTarget = true;
                    break;
            }

            if (doChangeTarget)
            {
                selectedTarget = atkTarget;
            }

        }
        else
        {
            //过滤不能攻击的目标,洗点石
            if (targetVO.type == PlayerData.PlayerType.Monster)
            {
                // Monsters whose config id is in the guild flag list are never selected by a
                // click.
                int index = GuildManager.instance.FlagIDs.FindIndex(p => p == targetVO.ResConfigID);
                if (index != -1)
                    return;

                if (IsMyCampWarStatue(targetVO))
                    return;
            }
            else if (targetVO.type == PlayerData.PlayerType.Player)
            {
                // A player is rejected when both the hero and the target carry NO_HIT, or both
                // carry NO_TOUGH; a buff on one side alone does not block.
                if (PlayerManager.heroVO.buffVO.hasBuffByType((int)PlayerManager.Buff.NO_HIT) && targetVO.buffVO.hasBuffByType((int)PlayerManager.Buff.NO_HIT))
                    return;
                if (PlayerManager.heroVO.buffVO.hasBuffByType((int)PlayerManager.Buff.NO_TOUGH) && targetVO.buffVO.hasBuffByType((int)PlayerManager.Buff.NO_TOUGH))
                    return;
            }
            selectedTarget = atkTarget;
        }
    }

    private bool IsMyCampWarStatue(PlayerVO targetVO)
    {
        Config.MonData monDate = MonsterManager.instance.getMonsterData(targetVO.ResConfigID);
        string resourceId = monDate.resourcesId.ToString();

        // Only a hero with the NO_HIT buff treats a monster with this resource id as untargetable;
        // without the buff it is a normal target.
        if (PlayerManager.heroVO.buffVO.hasBuffByType((int)PlayerManager.Buff.NO_HIT) && resourceId == "s_900010")
            return true;

        return false;
    }

    private void MainLoop()
    {
        // 如果目标存在，且SetObj(Enable) = false，选择目标为null
        if (selectedTarget != null && selectedTarget.activeInHierarchy
            && selectedTargetVO != null && !selectedTargetVO.isDead())
        {
            // A target is kept while its object is active in the hierarchy and its PlayerVO exists
            // and is not dead; in that case following stops and a seeker is ensured.
            if (GetComponent<FollowPlayer>() != null)
            {
                Destroy(gameObject.GetComponent<FollowPlayer>());
            }
            if (GetComponent<PetTargetSeeker>() == null)
            {
                gameObject.AddComponent<PetTargetSeeker>();
            }
        }
        else
        {
            selectedTarget = null;

            GameObject tmpSelectedTarget = null;
            // The filter excludes guild flag monsters, and findTarget applies the remaining
            // checks.
            tmpSelectedTarget = findTarget(delegate(PlayerVO playerData)
            {
                int index = GuildManager.instance.FlagIDs.FindIndex(p => p == playerData.ResConfigID);
                if (index == -1)
                    return true;

                return false;
            });

            if (tmpSelectedTarget == null)
            {
                if (GetComponent<FollowPlayer>() == null)
                {
                    gameObject.AddComponent<FollowPlayer>();
                }
            }
            else
            {
                selectedTarget = tmpSelectedTarget;
                // The seeker may still be attached from the previous target, so it is only added
                // when absent.
                if (GetComponent<PetTargetSeeker>() == null)
                {
                    gameObject.AddComponent<PetTargetSeeker>();
                }
            }
        }
    }

    // 检查目标是否要拉走
    public void CheckPullPet()
    {
        Vector2 followPos = PlayerManager.heroVO.curGridPos;

        // The distance is Euclidean on the grid, truncated to an int. For example, with the pet at
        // (0,0) and the hero at (6,5), 7.81 becomes 7, which is not above 7, so nothing is sent;
        // with the hero at (6,6), 8.49 becomes 8 and a walk request is sent.
        int distance = (int)Vector2.Distance(MyPetVO.curGridPos, followPos);
        if(distance > BACKDISTANCE)
        {
            Vector2 nearbyPos = GetPlayerNearbyPos();
            MapPetWalkReq reqData = new MapPetWalkReq();
            // The request moves the pet to a free tile within two tiles of the hero, facing south,
            // with its coordinates narrowed to short.
            reqData.mode = 2;
            reqData.dir      = (int)PlayerAniConifg.directionStatus.SOUTH;
            reqData.pos_x    = (short)nearbyPos.x;
            reqData.pos_y    = (short)nearbyPos.y;
            ProtocolManager.instance.SendMessage((int)ProtocolConstants.CMD.MAP_PET_WALK, reqData);
        }
    }

    // 停止战斗
    public void StopFight()
    {
        PetTargetSeeker seeker = gameObject.GetComponent<PetTargetSeeker>();
        
        if (seeker)
            seeker.Destroy();

        selectedTarget = null;
        CheckPullPet();
    }

    public void useSkill(long actorId, long targetId, PlayerData.PlayerType targetType, long skillId)
    {
        // 技能特效序列化
        UseSkillReq req = new UseSkillReq();
        req.user_id = actorId;
        req.skill_id = skillId;
        // The target's PlayerType value is sent as the use-type byte and the target id as the
        // first argument; the second argument is always 0.
        req.use_type = (byte)targetType;
        req.argv1 = targetId;
        req.argv2 = 0;
		ProtocolManager.instance.SendMessage((int)ProtocolConstants.CMD.MAP_USE_SKILL, req);
    }

    public void FightResp(UseSkillResp rs)
    {
        // ERROR_TARGET and ERROR_PARAMETER also clear the target, and every result value queues a
        // PetReAttackAction that waits for the cooldown to end.
        switch ((FightManager.UseSkillResultType)rs.result)
        {
            case FightManager.UseSkillResultType.ERROR_TARGET:
            case (FightManager.UseSkillResultType.ERROR_PARAMETER):                //无效目标(目标消失)
                selectedTarget = null;
                ZALMERIOBaseEngine.AddTickObject(new PetReAttackAction());
                break;
            default: 
                ZALMERIOBaseEngine.AddTickObject(new PetReAttackAction());
                break;
        }
    }

    private Vector2 GetPlayerNearbyPos()
    {
        Vector2 playerCurTile = PlayerManager.heroVO.curGridPos;
        // Collects the 5 by 5 tiles around the hero from GetRect with range 2.
        List<Vector2> allPos = MapSceneManager.PathGrid.GetAllPosByRect(this.GetRect(playerCurTile, 2));

        // Shuffles the tiles so the pet does not always land on the same side; the comparer gives
        // each tile a random key, so the order is arbitrary.
        allPos.Sort(new RandomCompare<Vector2>());

        // Picks the first shuffled tile that is unblocked in the path grid. Tile (0,0) is accepted
        // without a check, and if no tile matches, Find returns the default (0,0).
        Vector2 nearbyPos = allPos.Find(delegate(Vector2 e)
        {
            bool isFree;
            if ((e.x == 0) && (e.y == 0))
            {
                isFree = true;
            }
            else
            {
                isFree = !((IPlanningWorld)MapSceneManager.PathGrid).IsNodeBlocked(MapSceneManager.PathGrid.GetIndex((int)e.x, (int)e.y));
            }
            return isFree;
        });

        return nearbyPos;
    }

    private Rect GetRect(Vector2 center, int range)
    {
        // For example, center (10,10) with range 2 gives x and y starting at 8, with width and
        // height 5, covering tiles 8 to 12.
        return new Rect(center.x - range, center.y - range, (2 * range) + 1, (2 * range) + 1);
    }

    private GameObject findTarget(PetCheck petCheck)
    {
        // Scans the scene avatars, skipping the hero's own view, inactive avatars, HP at or below
        // 0, non-monsters, those the check rejects and those IsMyCampWarStatue rejects.
        List<MapAvatarData> targets = ManagerTemplate<MapAvatarManager>.instance.getScenePlayers(false);

        MapAvatarData ret = null;
        float retDistance = 100000f;

        foreach (MapAvatarData target in targets)
        {
            PlayerVO playerData = target.PlayerVO;

            if (target.AvatarView == ManagerTemplate<PlayerManager>.instance.playerView)
                continue;

            //遍历屏幕中动态存在的Avatar
            if (!target.AvatarView.activeInHierarchy)
            {
                continue;
            }

            // 目标死亡已经被忽略
            if (playerData.curHP <= 0)
            {
                continue;
            }

            // 不属于怪物的不自动攻击
            if (playerData.type != PlayerData.PlayerType.Monster)
            {
                continue;
            }

            if(petCheck != null)
            {
                if (!petCheck(playerData))
                    continue;
            }

            if (IsMyCampWarStatue(playerData))
            {    
                continue;
            }

            // 首次筛选不需要和retDistance进行对比
            if (ret == null)
            {
                // The first candidate is taken and its distance recorded for later comparisons.
                ret = target;
                // The distance is the larger of the x and y gaps on the grid; for example, pet
                // (10,10) and monster (13,11) give 3.
                retDistance = Mathf.Max(Mathf.Abs(MyPetVO.curGridPos.x - playerData.curGridPos.x), Mathf.Abs(MyPetVO.curGridPos.y - playerData.curGridPos.y));
            }
            else
            {
                // 判断两个目标和当前目标的距离
                Vector2 pos = MyPetVO.curGridPos;
                float sqrTmpDistance = Mathf.Max(Mathf.Abs(pos.x - playerData.curGridPos.x), Mathf.Abs(MyPetVO.curGridPos.y - playerData.curGridPos.y));

                // 距离不够近，不进入判断
                if (sqrTmpDistance >= retDistance)
                {
                    continue;
                }

                // 在最小距离条件下，判断哪个需要替换pick的数据
                ret = target;
                retDistance = sqrTmpDistance;
            }
        }

        // 判断pick是否为空
        if (ret == null)
        {
            return null;
        }
        else
        {
            return ret.AvatarView;
        }
    }

    private delegate bool PetCheck(PlayerVO playerData);
}

public class RandomCompare<T> : IComparer<T>
{
    /// <summary>
    /// GetPlayerNearbyPos creates a new comparer for each sort, so every sort draws fresh keys, and
    /// equal items share one key.
    /// </summary>
    private readonly Dictionary<T, float> _keys = new Dictionary<T, float>();

    public int Compare(T x, T y)
    {
        // Each item gets one random key, so the ordering is random but consistent.
        return GetKey(x).CompareTo(GetKey(y));
    }

    private float GetKey(T item)
    {
        float key;
        if (!_keys.TryGetValue(item, out key))
        {
            // Random.value yields a float from 0 to 1 inclusive; two items that draw the same key
            // compare as equal.
            key = UnityEngine.Random.value;
            _keys[item] = key;
        }
        return key;
    }
}
