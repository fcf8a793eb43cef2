/*
 * Turns taps, swipes, joystick drags and skill-icon presses into hero actions. OnInit subscribes
 * to EventManager events, and the first SCENE_ENTERED hooks the EasyJoystick static events and
 * registers the manager as a tick object so Update runs. Update moves the hero one path-grid cell
 * at a time while the stick is held, trying the two neighbouring directions when the next cell is
 * blocked. Ground and player taps run through coroutines that wait at least a frame, so a drag or
 * swipe from the same touch can cancel them. Right-side swipes cycle the selected target using
 * findSets, the ordered history of swipe-picked targets.
 */
using FightEvents = GameEvent;
using CSTownEvents = GameEvent;
using UnityEngine;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;

/*
 * 点击地面事件,
 * 就是得到选中的世界坐标 就去进行SimpleAI寻路 很简单
 * */
public class PlayerInputManager : ManagerTemplate<PlayerInputManager>, PrireLin.Interfaces.ITickObject
{
    private int nextNodeIndex;
    /// <summary>
    /// Set by TOUCH_UI; a swipe start is then ignored, and the next swipe end only clears the flag,
    /// so a gesture that began on UI never changes the target.
    /// </summary>
    private bool hasTouchUI = false;


    /// <summary>
    /// Filled from PlayerManager.heroVO on the first read that finds it non-null, and not refreshed
    /// after that.
    /// </summary>
    private PlayerVO _HData;
    public PlayerVO heroData
    {
        get
        {
            if (_HData == null)
            {
                 _HData = PlayerManager.heroVO;
            }
            return _HData;
        }
    }

    /// <summary>
    /// Stays null until the player view exists; after that the component is cached.
    /// </summary>
    private NavigationAgentComponent _NAgent;
    public NavigationAgentComponent navAgent
    {
        get
        {
            if (_NAgent == null && ManagerTemplate<PlayerManager>.instance.playerView != null)
            {
                _NAgent = ManagerTemplate<PlayerManager>.instance.playerView.GetComponent<NavigationAgentComponent>();
            }
            return _NAgent;
        }
    }


    /// <summary>
    /// GameObject.Find is repeated on every read while no "PlayerJoyStick" object has been found,
    /// so Update simply does nothing in scenes without one.
    /// </summary>
    private EasyJoystick _jStick;
    public EasyJoystick joy
    {
        get
        {
            if (_jStick == null)
            {
                GameObject goJoy = GameObject.Find("PlayerJoyStick");
                if (goJoy != null)
                {
                    _jStick = goJoy.GetComponent<EasyJoystick>();
                }
            }
            return _jStick;
        }
    }

    /// <summary>
    /// True only when a joystick exists and its axis is off-centre; a stick that is touched but
    /// centred reads false.
    /// </summary>
    public bool IsJoyStickTouched() 
    {
        if (joy != null)
        {
            if (!joy.JoystickAxis.Equals(Vector2.zero))
            {
                return true;
            }
        }
        return false;
    }

    private PlayerAnimationContoller _PACComp;
    public PlayerAnimationContoller playerAniController
    {
        get
        {
            if (_PACComp == null && ManagerTemplate<PlayerManager>.instance.playerView != null)
            {
                _PACComp = ManagerTemplate<PlayerManager>.instance.playerView.GetComponent<PlayerAnimationContoller>();
            }
            return _PACComp;
        }
    }

    /// <summary>
    /// Requires a scene object named "PathGrid" when first read; the component is cached
    /// afterwards.
    /// </summary>
    private PathGridComponent _PGridComp;
    public PathGridComponent PathGridComp
    {
        get
        {
            if (_PGridComp == null)
            {
                _PGridComp = GameObject.Find("PathGrid").GetComponent<PathGridComponent>();
            }
            return _PGridComp;
        }
    }

    /// <summary>
    /// Joystick hooks and ticking are not set up here but in OnSceneEntered. findSets is created
    /// here, so the swipe handlers depend on OnInit having run.
    /// </summary>
    protected override void OnInit()
    {
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.TOUCH_GROUND, OnTouchedGround, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.TOUCH_PLAYER, OnTouchedPlayer, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.TOUCH_ITEM, OnTouchedChestItem, false, false);


        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.SCENE_ENTERED, OnSceneEntered, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.SWIPE_START, _OnSwipeStart, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.SWIPE_END, _OnSwipeEnd, false, false);
        EventManager.instance.AddEventListener(EventManager.instance, CSTownEvents.TOUCH_UI, _OnTouchUI, false, false);
        EventManager.instance.AddEventListener(PrireLin.Managers.ManagerTemplate<FightManager>.instance, FightEvents.USER_INPUT_ATK, _OnTouchSkillIcon, false, false);
        findSets = new LinkedList<PlayerVO>();
    }

    /// <summary>
    /// args[0] is the skill index: 0 is sent as a re-attack, and any other index is forwarded
    /// unchanged to USE_SKILL_BY_INDEX. Presses are dropped while the hero has a disable buff.
    /// </summary>
    void _OnTouchSkillIcon(params object[] args)
    {
        int index = (int)args[0];

        if (PlayerManager.heroVO.HasDisableBuff())
        {
            return;
        }

        if (index != 0)
        {
            Facade.Instance.SendNotification(TownCommand.NAME, args[0], TownCommand.USE_SKILL_BY_INDEX);
        }
        else
        {
            Facade.Instance.SendNotification(TownCommand.NAME, 0, TownCommand.USE_SKILL_BY_REATK);
        }
    }

    void _OnTouchUI(params object[] args)
    {
        hasTouchUI = true;
    }

    void OnSceneEntered(params object[] args)
    {
        // Removing the listener first makes this run once, so a repeated SCENE_ENTERED adds no
        // duplicate joystick handlers or tick registrations.
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.SCENE_ENTERED, OnSceneEntered);
        EasyJoystick.On_JoystickMoveStart += On_JoystickMoveStart;
        EasyJoystick.On_JoystickTouchStart += On_JoystickTouchStart;
        EasyJoystick.On_JoystickTouchUp += On_JoystickTouchUp;
        EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
        PrireLin.ZALMERIOBaseEngine.AddTickObject(instance);
    }

    /// <summary>
    /// The steps here undo those in OnInit and OnSceneEntered. findSets is null afterwards, so the
    /// swipe handlers must not run after dispose.
    /// </summary>
    protected override void OnDispose()
    {
        PrireLin.ZALMERIOBaseEngine.RemoveTickObject(instance);

        EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
        EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
        EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
        EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.TOUCH_GROUND, OnTouchedGround);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.TOUCH_PLAYER, OnTouchedPlayer);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.TOUCH_ITEM, OnTouchedChestItem);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.SCENE_ENTERED, OnSceneEntered);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.SWIPE_START, _OnSwipeStart);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.SWIPE_END, _OnSwipeEnd);
        EventManager.instance.RemoveEventListener(EventManager.instance, CSTownEvents.TOUCH_UI, _OnTouchUI);
        EventManager.instance.RemoveEventListener(PrireLin.Managers.ManagerTemplate<FightManager>.instance, FightEvents.USER_INPUT_ATK, _OnTouchSkillIcon);

        findSets.Clear();
        findSets = null;
    }

    /// <summary>
    /// isSwiping is read and cleared by OnClickGroundWaitProcess, which uses it to drop the ground
    /// tap that came from the same touch.
    /// </summary>
    void _OnSwipeStart(params object[] args)
    {
        if (hasTouchUI)
        {
            return;
        }


        isSwiping = true;
    }
    void _OnSwipeEnd(params object[] args)
    {
        
        if (hasTouchUI)
        {
            hasTouchUI = false;
            return;
        }
        
        Gesture gesture = args[0] as Gesture;
        // The rect starts at 60% of the screen width; for a 1000-pixel screen, points with x from
        // 600 onward pass. Both the start and end of the swipe must fall in it.
        Rect rightSide = new Rect(Screen.width * 0.6f, 0, Screen.width, Screen.height);

        // Short swipes end here without touching the target; a swipeLength of 79 is ignored, 80
        // goes on.
        if (gesture.swipeLength < 80f)
        {
            return;
        }

        if (!rightSide.Contains(gesture.position) || !rightSide.Contains(gesture.startPosition))
        {
            return;
        }

        Facade.Instance.SendNotification("ShowSwipeTips", false);

        DaltaVo.Log("on find", string.Empty);

        MusicManager.instance.PlayMusic("mic_jm_click", 1.0f, -1.0f);

        // The enemy list is rebuilt first because FindNext reads EnemyList, and FindPrev can fall
        // through to FindNext.
        ManagerTemplate<FightManager>.instance.RebuildEnemyList();
        PlayerVO result = null;
        if (IsFindNext(gesture))
        {
            result = FindNext();
        }
        else
        {
            result = FindPrev();
        }

        if (result == null)
        {
            return;
        }

        ManagerTemplate<FightManager>.instance.SetSelectedAvatar(result);
    }

    /// <summary>
    /// 获取同屏活着的所有玩家
    /// </summary>
    /// <returns></returns>
    List<PlayerVO> GetValidViewPlayers()
    {
        // Keeps other living, active, non-monster players that pass the seeker, defence-group and
        // kingdom filters and are near the hero, then sorts them nearest first.
        List<MapAvatarData> lPlayers = ManagerTemplate<MapAvatarManager>.instance.getScenePlayers(false);
        List<PlayerVO> lResult = new List<PlayerVO>();

        PlayerVO me = PlayerManager.heroVO;
        for (int i = 0; i < lPlayers.Count; i++)
        {
            MapAvatarData avatarData = lPlayers[i];
            PlayerVO pv = avatarData.PlayerVO;
            if (avatarData.AvatarView == ManagerTemplate<PlayerManager>.instance.playerView)
            {
                continue;
            }

            if (pv.isDead())
            {
                continue;
            }

            if (!avatarData.AvatarView.activeInHierarchy)
            {
                continue;
            }

            if (TargetSeeker.IsInValidPlayerVO(pv))
            {
                continue;
            }

            if (pv.type == PlayerData.PlayerType.Monster)
            {
                continue;
            }

            // 排除城消防守方
            if (ManagerTemplate<PlayerManager>.instance.isDefenseGroup(pv))
            {
                continue;
            }

            // 排除同国家
            if (PlayerManager.heroVO.Kingdom != 0 && PlayerManager.heroVO.Kingdom == pv.Kingdom)
            {
                continue;
            }

            // 筛选出范围12以外的玩家 因为是路过检测，所以需要较大范围
            float dist = Mathf.Max(Mathf.Abs(me.curGridPos.x - pv.curGridPos.x), Mathf.Abs(me.curGridPos.y - pv.curGridPos.y));
            if (dist >= 12)
            {
                continue;
            }

            lResult.Add(pv);
        }

        // Sorts ascending by the same cell distance, so index 0 is the nearest player.
        lResult.Sort(delegate(PlayerVO a, PlayerVO b)
        {
            float Dista = Mathf.Max(Mathf.Abs(me.curGridPos.x - a.curGridPos.x), Mathf.Abs(me.curGridPos.y - a.curGridPos.y));
            float Distb = Mathf.Max(Mathf.Abs(me.curGridPos.x - b.curGridPos.x), Mathf.Abs(me.curGridPos.y - b.curGridPos.y));
            if (Dista < Distb)
            {
                return -1;
            }
            else if (a == b)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        });


        return lResult;
    }

    /// <summary>
    /// Finds the next.
    /// </summary>
    /// <returns>The next.</returns>
    PlayerVO FindNext()
    {
        DaltaVo.Log("FindNext", string.Empty);
        PlayerVO peekedTarget = ManagerTemplate<FightManager>.instance.selectedTargetVO;

        List<PlayerVO> lViewPlayers = GetValidViewPlayers();
        // With no valid view players, nothing is returned even if EnemyList has entries.
        if (lViewPlayers.Count == 0)
        {
            return null;
        }
        PlayerVO result = null;
        PlayerVO temp;

        //仇人查找
        for (int i = 0; i < ManagerTemplate<FightManager>.instance.EnemyList.Count; i++)
        {
            temp = ManagerTemplate<FightManager>.instance.EnemyList[i];
            if (findSets.Contains(temp))
            {
                continue;
            }
            result = temp;
            break;
        }
        if (result != null)
        {
            AddToSets(result);
            return result;
        }



        for (int i = 0; i < lViewPlayers.Count; i++)
        {
            temp = lViewPlayers[i];
            if (findSets.Contains(temp))
            {
                continue;
            }
            if (temp == peekedTarget)
            {
                continue;
            }
            result = temp;
            break;
        }

        // Both passes came up empty, so the cycle restarts from an empty history.
        if (result == null)
        {
            findSets.Clear();
            if (ManagerTemplate<FightManager>.instance.EnemyList.Count == 0)
            {
                result = lViewPlayers[0];
            }
            else
            {
                result = ManagerTemplate<FightManager>.instance.EnemyList[0];
            }
        }

        AddToSets(result);

        return result;
    }

    /// <summary>
    /// Appends only when the target is absent, so each target keeps the position of its first pick;
    /// FindPrev walks back through that order.
    /// </summary>
    void AddToSets(PlayerVO result)
    {
        if (findSets.Find(result) == null)
        {
            findSets.AddLast(result);
        }
    }

    /// <summary>
    /// Finds the prev.
    /// </summary>
    /// <returns>The prev.</returns>
    PlayerVO FindPrev()
    {
        DaltaVo.Log("FindPrev", string.Empty);
        PlayerVO peekedTarget = ManagerTemplate<FightManager>.instance.selectedTargetVO;
        LinkedListNode<PlayerVO> findNode = findSets.Find(peekedTarget);
        if (findNode == null)
        {
            return FindNext();
        }


        List<PlayerVO> lViewPlayers = GetValidViewPlayers();
        findNode = findNode.Previous;
        PlayerVO result = null;
        while (findNode != null)
        {
            // Breaks out once LoopChecker reports that this named loop has run too long.
            if (LoopChecker.CheckBreaker("PlayerinputManager.findNode"))
            {
                break;
            }

            // Enemies taken from EnemyList that are not in the view list are skipped here.
            result = lViewPlayers.Find(e => e == findNode.Value);
            if (result != null)
            {
                break;
            }
            findNode = findNode.Previous;
        }

        if (result == null)
        {
            findSets.Clear();
            return FindNext();
        }


        return result;
    }

    /// <summary>
    /// Only a swipe with both x and y negative counts as "previous". A pure left swipe (-1,0) or a
    /// pure down swipe (0,-1) still selects next.
    /// </summary>
    bool IsFindNext(Gesture gesture)
    {
        Vector2 direction = gesture.swipeVector.normalized;

        if (direction.x < 0 && direction.y < 0)
        {
            return false;
        }
        return true;
    }

    void OnTouchedChestItem(params object[] args)
    {
        // args[0] must be a GameObject carrying a MapChestItem; its chest info goes to
        // MapChestManager.
        GameObject clickItemObj = args[0] as GameObject;
        MapChestItem mci = clickItemObj.GetComponent<MapChestItem>();
        ManagerTemplate<MapChestManager>.instance.OpenChest(mci.mapChestInfo);
    }

    /// <summary>
    /// Moves the hero by hand while the joystick is used. A new cell step starts only when the
    /// stick is off-centre and stepCount is 0. At that point the hero turns, picks the neighbouring
    /// cell, and sets speed and a frame count to reach that cell's centre. While stepCount &gt; 0,
    /// each frame goes to the else branch whether or not the stick is still held, so the hero
    /// always finishes the current cell before turning or stopping.
    /// </summary>
    public void Update()
    {
        if (joy == null)
        {
            return;
        }

        // Clearing speed and stepCount keeps a half-finished step from carrying over into the new
        // scene.
        if (MapSceneManager.IsChangingScene)
        {
            speed = Vector3.zero;
            stepCount = 0;
            return;
        }


        if (heroData.isDead())
        {
            return;
        }

        if (playerAniController.isAttackAction)
        {
            return;
        }

        if (heroData.HasDisableBuff())
        {
            return;
        }


        // A held stick overrides tap-to-move pathing and the re-attack state on every frame, not
        // just when a step starts.
        if (!joy.JoystickAxis.Equals(Vector2.zero))
        {
            navAgent.CancelActiveRequest();
            ManagerTemplate<FightManager>.instance.CleanReATKState();
        }

        if (!joy.JoystickAxis.Equals(Vector2.zero) && stepCount == 0)
        {
            // A pending detour direction from an earlier blocked attempt is tried before the
            // stick's own direction; lastAddDirection is checked first because it is set only
            // after lastSubDirection has also failed.
            if (lastAddDirection != PlayerAniConifg.directionStatus.None)
            {
                playerAniController.changeDirectionStatus((int)lastAddDirection);

            }
            else if (lastSubDirection != PlayerAniConifg.directionStatus.None)
            {
                playerAniController.changeDirectionStatus((int)lastSubDirection);
            }
            else
            {
                playerAniController.changeDirectionStatus(joy.JoystickAxis.x, joy.JoystickAxis.y);
            }

            // The hero's grid cell is taken from the view's world position, so it follows the
            // actual sprite and not the last synced cell.
            heroData.curGridPos = PathGridComp.PathTerrain.GetNode(ManagerTemplate<PlayerManager>.instance.playerView.transform.position);
            Vector2 toPos = PathGridComp.PathTerrain.GetNeighbor(heroData.curGridPos, playerAniController.directionStatus);
            int toIndex = PathGridComp.PathTerrain.GetIndex((int)toPos.x, (int)toPos.y);

            if (!PathGridComp.PathGrid.IsNodeBlocked(toIndex))
            {
                this.toPos = toPos;
                toMapPosition = PathGridComp.PathTerrain.GetCellCenter((int)toPos.x, (int)toPos.y);
                Vector3 tempDirection = toPos - heroData.curGridPos;
                speed = Vector3.Normalize(tempDirection) * heroData.Speed;
                // stepCount is the number of frames needed at one speed-length per frame,
                // truncated. A distance of 0.64 at speed 0.08 gives 8 frames. A distance of 0.66
                // also gives 8, with the remainder dropped.
                stepCount = (int)Mathf.Abs(Vector3.Distance(toMapPosition, ManagerTemplate<PlayerManager>.instance.playerView.transform.position) * 1f / speed.magnitude);
                playerAniController.changeActionStatus(PlayerAniConifg.actionStatus.WALK);
                ManagerTemplate<PlayerManager>.instance.SynPlayerMove(toPos, false);
                // A successful step clears the detour state, so the next blocked cell starts a new
                // detour from the stick direction.
                lastSubDirection = PlayerAniConifg.directionStatus.None;
                lastAddDirection = PlayerAniConifg.directionStatus.None;
            }
            else
            {
                // First failure: next frame tries one direction value lower, with NORTH wrapping
                // to NORTHWEST. Example: if the blocked direction has value 3, lastSubDirection
                // becomes 2.
                if (lastSubDirection == PlayerAniConifg.directionStatus.None)
                {
                    if (playerAniController.directionStatus == PlayerAniConifg.directionStatus.NORTH)
                    {
                        lastSubDirection = PlayerAniConifg.directionStatus.NORTHWEST;
                    }
                    else
                    {
                        // Second failure: the blocked direction is now lastSubDirection. If that
                        // is 2, this gives (2+1)%8+1 = 4, which is the original 3 plus one.
                        lastSubDirection = (PlayerAniConifg.directionStatus)((int)playerAniController.directionStatus - 1);
                    }
                }
                else if (lastAddDirection == PlayerAniConifg.directionStatus.None)
                {
                    // The direction tried now is lastSubDirection (the blocked one minus 1); this is the
                    // blocked one plus 1, NORTHWEST wrapping to NORTH.
                    lastAddDirection = (PlayerAniConifg.directionStatus)(((int)playerAniController.directionStatus + 1) % 8 + 1);
                }
                else
                {
                    // Third failure: the hero idles and the server is told it stays on its current
                    // cell.
                    playerAniController.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                    ManagerTemplate<PlayerManager>.instance.SynPlayerMove(heroData.curGridPos, true);
                    // Both sides are blocked too: the next frame tries the joystick's own direction again.
                    lastSubDirection = PlayerAniConifg.directionStatus.None;
                    lastAddDirection = PlayerAniConifg.directionStatus.None;
                }
                // Returning here spends this frame on the direction change only; the hero does not
                // move until a later frame finds an open cell.
                return;
            }

            if (stepCount > 0)
            {
                // The first frame of a new step moves by AVG_DELTA_TIME*30; at an average of 1/30
                // s this is exactly one speed vector, matching the frame count above.
                ManagerTemplate<PlayerManager>.instance.playerView.transform.position += speed * TimeManager.instance.AVG_DELTA_TIME * 30.0f;
                stepCount--;
            }
        }
        else
        {
            // Zero speed means no step is in progress, so there is nothing to finish or stop.
            if (speed == Vector3.zero)
            {
                return;
            }

            // 正常帧频  则按照正常帧频播放
            if (stepCount > 0)
            {
                // On a frame longer than twice the average, the hero doesn't move and stepCount is
                // not decremented. A hitch delays arrival instead of making the hero jump past the
                // cell centre.
                if (Time.deltaTime < TimeManager.instance.AVG_DELTA_TIME * 2.0f)
                {
                    ManagerTemplate<PlayerManager>.instance.playerView.transform.position += speed * Time.deltaTime * 30.0f;
                    stepCount--;
                }
            }
            else
            {
                // The step is done and the stick is centred; otherwise the first branch would have
                // run. The hero stops and idles at its current position.
                speed = Vector3.zero;
                toMapPosition = ManagerTemplate<PlayerManager>.instance.playerView.transform.position;
                playerAniController.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
            }
        }
    }

    /// <summary>
    /// The dead-zone mask is shown when the finger lifts and hidden again on the next touch start.
    /// </summary>
    void On_JoystickTouchUp(MovingJoystick move)
    {
        if (!ManagerTemplate<UIManager>.instance.JoyStick.deadZoneMask.activeInHierarchy)
        {
            ManagerTemplate<UIManager>.instance.JoyStick.deadZoneMask.SetActive(true);
        }
    }

    void On_JoystickTouchStart(MovingJoystick move)
    {
        if (ManagerTemplate<UIManager>.instance.JoyStick.deadZoneMask.activeInHierarchy)
        {
            ManagerTemplate<UIManager>.instance.JoyStick.deadZoneMask.SetActive(false);
        }
    }

    void On_JoystickMoveStart(MovingJoystick move)
    {
        // USER_INPUT is sent before the checks, so listeners hear about any drag even while the
        // hero is dead, attacking or disabled.
        EventManager.instance.DispatchEvent(EventManager.instance, CSTownEvents.USER_INPUT);

        if (ManagerTemplate<PlayerManager>.instance.isDead())
        {
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
        {
            return;
        }

        if (PlayerManager.heroVO.HasDisableBuff())
        {
            return;
        }

        // Starting a drag cancels the current path request and removes any TargetSeeker from the
        // hero.
        navAgent.CancelActiveRequest();
        destroyTargetSeeker();
    }
    void On_JoystickMoveEnd(MovingJoystick move)
    {
        // Sends toPos, the last cell chosen by Update, with the true flag. If Update never chose a
        // cell, toPos is still (0,0).
        ManagerTemplate<PlayerManager>.instance.SynPlayerMove(toPos, true);
        EventManager.instance.DispatchEvent(EventManager.instance, CSTownEvents.JOY_STICK_MOVE_END);
    }

    void OnTouchedPlayer(params object[] args)
    {
        // While a panel is open, the tap only asks for it to close and does nothing else.
        if (ManagerTemplate<UIManager>.instance.isHasPanel(false))
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "TOUCHCLOSE");
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isDead())
        {
            return;
        }
        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
        {
            return;
        }

        if (PlayerManager.heroVO.HasDisableBuff())
        {
            return;
        }

        // args[0] is the tapped GameObject. One with a PlayerVO is handled as a player; any other
        // is treated as a StoneNpc.
        GameObject clickPlayer = args[0] as GameObject;
        PlayerVO pv = clickPlayer.GetComponent<PlayerVO>();
        StoneNpc snpc = clickPlayer.GetComponent<StoneNpc>();

        if (pv != null)
        {
            PrireLin.ZALMERIOBaseEngine.instance.StartCoroutine(ClickPlayer(pv));
        }
        else//boss争霸里面的两种功能建
        {
            PrireLin.ZALMERIOBaseEngine.instance.StartCoroutine(ClickFlag(snpc));
        }
    }


    /// <summary>
    /// Waits one frame and then acts only if the stick is still centred, so a touch that turned
    /// into a joystick drag does nothing.
    /// </summary>
    IEnumerator ClickFlag(StoneNpc snpc)
    {
        yield return 0;

        if (joy.JoystickAxis.Equals(Vector2.zero))
        {
            EventManager.instance.DispatchEvent(EventManager.instance, CSTownEvents.USER_INPUT);
            ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
            ManagerTemplate<CrossServiceBattleManager>.instance.ClickStone(snpc);
        }
    }

    IEnumerator ClickPlayer(PlayerVO pv)
    {
        yield return 0;
        if (joy.JoystickAxis.Equals(Vector2.zero))
        {
            // Tapping a dead player or the hero itself falls back to a ground tap, which repeats
            // the panel, death, attack and buff checks.
            if (pv.isDead() || PlayerManager.heroVO == pv)
            {
                OnTouchedGround();
                yield break;
            }

            // Any other living player becomes the selected target, but only NPCs also get a click
            // effect and a guided walk to their cell.
            ManagerTemplate<FightManager>.instance.SetSelectedAvatar(ManagerTemplate<MapSceneManager>.instance.getAvatarData(pv.playerID, pv.type));
            Vector3 groundPos = MapSceneManager.PathGrid.GetCellCenter((int)pv.curGridPos.x, (int)pv.curGridPos.y);
            //如果攻击的对象是NPC 仍然可以自动寻路过去
            if (pv.type == PlayerData.PlayerType.NPC)
            {
                destroyTargetSeeker();
                EventManager.instance.DispatchEvent(EventManager.instance, CSTownEvents.USER_INPUT);
                ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
                PrireLin.ZALMERIOBaseEngine.AddTickObject(new ClickGroundEffectAction(groundPos));
                ManagerTemplate<NpcManager>.instance.GuideToNPC((int)pv.ResConfigID, pv.curGridPos);
            }
        }
    }

    /// <summary>
    /// The same gating as OnTouchedPlayer; the actual move is deferred to OnClickGroundWaitProcess.
    /// </summary>
    void OnTouchedGround(params object[] args)
    {
        if (ManagerTemplate<UIManager>.instance.isHasPanel(false))
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "TOUCHCLOSE");
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
        {
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isDead())
        {
            return;
        }

        if (PlayerManager.heroVO.HasDisableBuff())
        {
            return;
        }


        PrireLin.ZALMERIOBaseEngine.instance.StartCoroutine(OnClickGroundWaitProcess());
    }

    IEnumerator OnClickGroundWaitProcess()
    {
        // The one-frame wait plus 0.1 s gives a swipe from the same touch time to set isSwiping,
        // which cancels the move and clears the flag.
        yield return 0;

        if (null == PlayerManager.heroVO)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.1f);

        if (isSwiping)
        {
            isSwiping = false;
            yield break;
        }

        if (joy.JoystickAxis.Equals(Vector2.zero))
        {
            // The pointer position is read after the delay, so it is where the pointer is now and
            // not where it was at the tap.
            Vector3 targetPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);//获取鼠标指向的坐标位置
            int index = MapSceneManager.PathGrid.GetCellIndex(targetPos);
            Vector2 targetNode = MapSceneManager.PathGrid.GetNode(index);

            // Taps on the hero's own cell or on a blocked cell are ignored.
            if (targetNode != PlayerManager.heroVO.curGridPos)
            {
                bool isBlocked = MapSceneManager.MapGridComponent.PathGrid.IsBlocked(index);

                if (!isBlocked)
                {
                    EventManager.instance.DispatchEvent(EventManager.instance, CSTownEvents.USER_INPUT);
                    ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
                    destroyTargetSeeker();
                    // The re-attack state survives a ground move only while auto attack is
                    // enabled.
                    if (!FightManager.ENABLE_AUTO_ATK)
                    {
                        ManagerTemplate<FightManager>.instance.CleanReATKState();
                    }
                    Vector3 groundPos = MapSceneManager.PathGrid.GetCellCenter(index);
                    PrireLin.ZALMERIOBaseEngine.AddTickObject(new ClickGroundEffectAction(groundPos));
                    ManagerTemplate<PathGuideManager>.instance.MoveToPosition((int)targetNode.x, (int)targetNode.y);
                }
            }
        }
    }

    /// <summary>
    /// Clears the current target and reads the range of the active skill. Range 0 sends a
    /// re-attack. Range 1 aims at the neighbouring cell toward the tapped cell. A tapped cell
    /// within range is used as is. Otherwise the nearest in-range cell on the line back toward the
    /// hero is used. Example: hero at (5,5), tap at (12,8), range 4 gives a distance of 7, so
    /// GetFarthestSkillNode is used.
    /// </summary>
    void ClickFightTile(Vector2 targetNode)
    {
        ManagerTemplate<FightManager>.instance.cleanCurTarget();
        GameSkill activeSkill = ManagerTemplate<FightManager>.instance.CurActiveSkill;
        int maxDis = ManagerTemplate<SkillManager>.instance.GetSkillCfg(activeSkill.mskillinfo.skill_id, activeSkill.mskillinfo.skill_stage, activeSkill.mskillinfo.skill_level).distance;

        if (maxDis == 0)
        {
            Facade.Instance.SendNotification(TownCommand.NAME, 0, TownCommand.USE_SKILL_BY_REATK);
        }
        else
        {
            float disX = (int)targetNode.x - PlayerManager.heroVO.curGridPos.x;
            float disY = (int)targetNode.y - PlayerManager.heroVO.curGridPos.y;
            float maxDist = Mathf.Max(Mathf.Abs(disX), Mathf.Abs(disY));

            TargetTilePos tempTargetTilePos = new TargetTilePos();
            if (maxDis == 1)
            {
                int temp = (int)SimpleCalculator.CalDirection(disX, disY);
                tempTargetTilePos.pos = PathGridComp.PathGrid.GetNeighbor(PlayerManager.heroVO.curGridPos, (PlayerAniConifg.directionStatus)(temp));
            }
            else if (maxDist <= maxDis)
            {
                tempTargetTilePos.pos = targetNode;
            }
            else
            {
                Vector3 startPos = ManagerTemplate<PlayerManager>.instance.avatarData.AvatarView.transform.position;//英雄起始            
                Vector3 endPos = MapSceneManager.PathGrid.GetCellCenter((int)targetNode.x, (int)targetNode.y);//目标

                tempTargetTilePos.pos = GetFarthestSkillNode(startPos, endPos, maxDis);
            }
            Facade.Instance.SendNotification(TownCommand.NAME, tempTargetTilePos, TownCommand.USE_SKILL_AT_TILE);
        }
    }

    /// <summary>
    /// Sends a re-attack only when the skill component is in use, no panel is open (an open panel
    /// is asked to close instead), the hero can act, and the stick is centred.
    /// </summary>
    void OnPlayerStepWalk(params object[] args)
    {
        if (ManagerTemplate<UIManager>.instance.isHasPanel(false))
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "TOUCHCLOSE");
            return;
        }

        if (!ManagerTemplate<FightManager>.instance.IsUsingSkillComp())
        {
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isAttacking())
        {
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.isDead())
        {
            return;
        }

        if (PlayerManager.heroVO.HasDisableBuff())
        {
            return;
        }

        if (!joy.JoystickAxis.Equals(Vector2.zero))
        {
            return;
        }


        Facade.Instance.SendNotification(TownCommand.NAME, 0, TownCommand.USE_SKILL_BY_REATK);
    }

    /// <summary>
    /// Starts at the target's world position and steps toward startPos in 0.001-unit increments,
    /// for at most 100000 samples (100 units). Samples in the cell last accepted are skipped. Each
    /// new unblocked cell is measured against the hero cell, and the first one within skillDistance
    /// is returned.
    /// </summary>
    Vector2 GetFarthestSkillNode(Vector3 startPos, Vector3 endPos, int skillDistance)//该方法会根据技能距离的限制获取合适的路径点终点
    {
        Vector2 node = Vector2.zero;

        Vector3 tempPos = (startPos - endPos).normalized * 0.001f;
        float maxDist = 0;
        Vector2 lastNode = Vector2.zero;

        for (int i = 0; i < 100000; ++i)
        {
            node = MapSceneManager.PathGrid.GetNode(endPos + tempPos * i);

            if (node.x == lastNode.x && node.y == lastNode.y)
            {
                continue;
            }

            if (!((SimpleAI.Navigation.IPlanningWorld)MapSceneManager.PathGrid).IsNodeBlocked(node))
            {
                lastNode = node;

                float disX = (int)node.x - PlayerManager.heroVO.curGridPos.x;
                float disY = (int)node.y - PlayerManager.heroVO.curGridPos.y;

                float dist = Mathf.Max(Mathf.Abs(disX), Mathf.Abs(disY));
                maxDist = dist;
                if (maxDist <= skillDistance)
                {
                    break;
                }
            }

        }

        return node;
    }

    /// <summary>
    /// Only the hero's own TargetSeeker is removed; a missing component is not an error.
    /// </summary>
    void destroyTargetSeeker()
    {
        TargetSeeker ts = ManagerTemplate<PlayerManager>.instance.playerView.GetComponent<TargetSeeker>();
        if (ts != null)
        {
            ts.DestroySeeker();
        }
    }

    /// <summary>
    /// The cell of the current or last step, sent to PlayerManager when a joystick move ends.
    /// </summary>
    Vector2 toPos;
    /// <summary>
    /// The per-frame movement vector of the current step; zero means the hero is not stepping.
    /// </summary>
    Vector3 speed;
    Vector3 lastLocalPosition = Vector3.zero;
    Vector3 toMapPosition = Vector3.zero;
    /// <summary>
    /// Frames left in the current cell step; Update starts a new step only when this reaches 0.
    /// </summary>
    int stepCount = 0;
    int pickCheckCount = 0;

    /// <summary>
    /// Reports only the stick's deflection; the hero may still be sliding into a cell centre with
    /// stepCount &gt; 0 while this is false.
    /// </summary>
    public bool IsPlayerMoving()
    {
        return !joy.JoystickAxis.Equals(Vector2.zero);
    }
    bool isSwiping = false;

    public bool isSwipeAnimationing = false;
    /// <summary>
    /// The targets picked by swipes, in the order they were first picked; it is cleared to restart
    /// a cycle and set to null on dispose.
    /// </summary>
    LinkedList<PlayerVO> findSets;

    /// <summary>
    /// Detour directions for a blocked step. lastSubDirection is set first, then lastAddDirection,
    /// and both reset on a successful step or after both detours fail.
    /// </summary>
    PlayerAniConifg.directionStatus lastSubDirection = PlayerAniConifg.directionStatus.None;
    PlayerAniConifg.directionStatus lastAddDirection = PlayerAniConifg.directionStatus.None;
}

/// <summary>
/// Payload for USE_SKILL_AT_TILE, carrying the chosen grid cell.
/// </summary>
public class TargetTilePos
{
    public Vector2 pos;
}
