/*
 * Holds a character's current facing and action, which TurnBasedAniFollow reads and
 * TurnBasedFightControl drives. OnEnable resets the action to IDEL and applies StartDirection.
 * changeActionStatus keeps two rules: DIE is final, and ATTACK can only be left for IDEL or DIE.
 */
using UnityEngine;
using BehaviourMachine;
using Config;
using PrireLin;
using PrireLin.Managers;
using PrireLin.GameObjectView;
using NetProtocol;

public class TurnBasedAniController : MonoBehaviour
{
    public PlayerAniConifg.directionStatus StartDirection;
    public PlayerAniConifg.actionStatus PlayerAction;

    PlayerAniConifg.directionStatus _directionStatus;
    PlayerAniConifg.actionStatus _actionStatus;
    PlayerAniConifg.actionStatus _lastActionStatus;
    void OnEnable()
    {
        _actionStatus = PlayerAniConifg.actionStatus.IDEL;
        changeDirectionStatus((int)StartDirection);
    }

    public void changeDirectionStatus(int direction)
    {
        // A direction of zero or below falls back to value 5. Larger values are cast without a
        // range check.
        if (direction <= 0)
            direction = 5;
        _directionStatus = (PlayerAniConifg.directionStatus)direction;
    }


    public void changeActionStatus(PlayerAniConifg.actionStatus action)
    {
        if (actionStatus == PlayerAniConifg.actionStatus.DIE)
            return;
        // For example, while attacking, a WALK request is dropped but IDEL is accepted.
        if (isAttackAction && action != PlayerAniConifg.actionStatus.IDEL && action != PlayerAniConifg.actionStatus.DIE)
            return;

        if (actionStatus != action)
        {
            _actionStatus = action;
        }
    }
    public PlayerAniConifg.actionStatus actionStatus { get { return _actionStatus; } }
    public PlayerAniConifg.directionStatus directionStatus { get { return _directionStatus; } }

    public bool isAttackAction { get { return _actionStatus == PlayerAniConifg.actionStatus.ATTACK; } }

    public bool IsIdle()
    {
        return actionStatus == PlayerAniConifg.actionStatus.IDEL;
    }

    public bool IsWalking()
    {
        return actionStatus == PlayerAniConifg.actionStatus.WALK;
    }
}
