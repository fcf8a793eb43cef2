/*
 * Plays a queue of TurnBaseFightAction entries for one combatant. StartFightAction stores the
 * queue and sets, from career and facing, whether and where to walk first. Update then walks the
 * combatant in MoveToPosition until the step limit is reached. Once it has arrived, or needs no
 * move, it waits for the controller to be idle, takes the head action, waits out its waitCount,
 * removes it and calls EffectFightAction. EffectFightAction switches the controller to ATTACK and
 * registers two tick objects. Reset stops the sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using BehaviourMachine;
using PrireLin;

public class TurnBaseFightAction
{
    public long skillID;
    public long hurtValue;
    public long releaseID;
    public long targetID;
    /// <summary>
    /// Counts idle frames after the action is picked up. The action fires on idle frame
    /// waitCount+1, so 0 fires on the next frame and 2 on the third.
    /// </summary>
    public int waitCount;
}

public class TurnBasedFightControl : MonoBehaviour
{
    public TurnBasedAniController AniContrl;
    public TurnBasedPlayerView PlayerView;
    public TurnBasedPlayerView targetPlayerView;
    public MoveType MovePositionType;

    List<TurnBaseFightAction> FightActionList;
    TurnBaseFightAction CurFightAction;

    bool IsArrivePosition;
    bool NeededMove;
    bool IsStarted;

    int CurStepCount;
    int FightTargetCareer;

    float perFrameTime;

    //控制待机循环
    public int curWaitTime;
    public int curIdelTime;


    void Start()
    {
        // Each walking frame moves this distance. At 30 frames per second it is about 0.033, so 45
        // steps cover 1.5 units and 24 steps cover 0.8.
        perFrameTime = 1f / Application.targetFrameRate;
    }

    public void StartFightAction(List<TurnBaseFightAction> actionList, int targetCareer)
    {
        // MoveToPosition counts from zero toward its step limit, so the count must start at 0.
        // IsArrivePosition is not cleared here; only Reset clears it.
        CurStepCount = 0;
        FightActionList = actionList;
        FightTargetCareer = targetCareer;
        InitMoveState();
        IsStarted = true;
    }

    void InitMoveState()
    {
        // Career 100 always walks. Against another career-100 target it moves 24 steps toward the
        // middle; otherwise it moves 45 steps in its facing direction. A facing other than EAST or
        // WEST leaves MovePositionType unchanged.
        if (PlayerView.playerInfo.career == 100)//剑士
        {
            NeededMove = true;
            if (FightTargetCareer == 100)
            {
                if (AniContrl.directionStatus == PlayerAniConifg.directionStatus.EAST)
                    MovePositionType = MoveType.LeftToMiddle;
                else if (AniContrl.directionStatus == PlayerAniConifg.directionStatus.WEST)
                    MovePositionType = MoveType.RightToMiddle;
            }
            else
            {
                if (AniContrl.directionStatus == PlayerAniConifg.directionStatus.EAST)
                    MovePositionType = MoveType.Right;
                else if (AniContrl.directionStatus == PlayerAniConifg.directionStatus.WEST)
                    MovePositionType = MoveType.Left;
            }
        }
        else if (PlayerView.playerInfo.career == 200) // 法师不需要移动
        {
            NeededMove = false;
            MovePositionType = MoveType.none;
        }
        else if (PlayerView.playerInfo.career == 300) // 射手不需要移动
        {
            NeededMove = false;
            MovePositionType = MoveType.none;
        }
        else //默认不需要移动
        {
            NeededMove = false;
            MovePositionType = MoveType.none;
        }
    }



    void Update()
    {
        if (!IsStarted)
        {
            return;
        }

        // Once the last action is removed, the list is empty and updates stop here, while
        // IsStarted stays true.
        if (FightActionList == null || FightActionList.Count == 0)
            return;
        // 移动完毕或者不需要移动
        if ((NeededMove && IsArrivePosition) || !NeededMove)
        {
            // 开始攻击
            if (AniContrl.IsIdle())
            {
                // Five consecutive idle frames must pass before an action is picked or fired.
                // After a firing, curIdelTime resets to 0, so the count starts over.
                if (curIdelTime++ > 3)
                {
                    if (CurFightAction != null)
                    {
                        if (CurFightAction.waitCount < ++curWaitTime)
                        {
                            curIdelTime = 0;
                            curWaitTime = 0;
                            // The head entry is removed first, but CurFightAction still references
                            // it, so EffectFightAction uses the removed action.
                            FightActionList.RemoveAt(0);
                            EffectFightAction();
                            CurFightAction = null;

                        }

                    }
                    else
                        CurFightAction = FightActionList[0];
                }
            }
        }
        else //需要移动则移动
        {
            MoveToPosition();
        }
    }

    void EffectFightAction()
    {
        // ATTACK holds until TurnBasedAniFollow sets IDEL at clip end, so the next action waits
        // for that.
        AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.ATTACK);
        ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage1(gameObject, CurFightAction));
        ZALMERIOBaseEngine.AddTickObject(new TurnEffectStage2(gameObject, targetPlayerView.gameObject, CurFightAction));
    }

    void MoveToPosition()
    {
        if (MovePositionType == MoveType.Left)
        {
            // Each branch moves CurStepCount one step per frame toward the enum value of its
            // MoveType. For LeftToMiddle the count goes down while the translation goes right, and
            // RightToMiddle is the reverse.
            if (CurStepCount > -45)
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.WALK);
                CurStepCount--;
                transform.Translate(Vector3.left * perFrameTime);
            }
            else
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                IsArrivePosition = true;
            }
        }
        else if (MovePositionType == MoveType.Right)
        {
            if (CurStepCount < 45)
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.WALK);
                CurStepCount++;
                transform.Translate(Vector3.right * perFrameTime);
            }
            else
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                IsArrivePosition = true;
            }

        }
        else if (MovePositionType == MoveType.LeftToMiddle)
        {
            if (CurStepCount > -24)
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.WALK);
                CurStepCount--;
                transform.Translate(Vector3.right * perFrameTime);
            }
            else
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                IsArrivePosition = true;
            }

        }
        else if (MovePositionType == MoveType.RightToMiddle)
        {
            if (CurStepCount < 24)
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.WALK);
                CurStepCount++;
                transform.Translate(Vector3.left * perFrameTime);
            }
            else
            {
                AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
                IsArrivePosition = true;
            }

        }
    }

    public void Reset()
    {
        // NeededMove is not reset here.
        IsStarted = false;
        // FightActionList.Clear below empties the caller's list itself, because StartFightAction
        // stored that instance.
        CurFightAction = null;
        curIdelTime = 0;
        curWaitTime = 0;
        IsArrivePosition = false;
        CurStepCount = 0;
        if (FightActionList != null)
            FightActionList.Clear();
        FightActionList = null;
        // If the controller is in DIE, this request is ignored.
        AniContrl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
    }

    public enum MoveType
    {
        /// <summary>
        /// The numeric values equal the step limits in MoveToPosition; the sign gives the counting
        /// direction.
        /// </summary>
        none = 0,
        Left = -45,
        Right = 45,
        LeftToMiddle = -24,
        RightToMiddle = 24,
    }
}
