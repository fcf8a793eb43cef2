/*
 * Tracks a player's facing, one of eight directions, and its current action, and turns movement
 * offsets into a facing. Init must run first: it fetches the PlayerVO and PlayerView components on
 * the same object and sets the facing from PlayerVO.InitDIR. The float overload of
 * changeDirectionStatus picks a quadrant and hands it to calcDirection, which refines it by the
 * offset's slope and wraps the result. changeActionStatus applies the action rules. Both dispatch
 * an EventManager event only for the local player and only after a change, and an attack freezes
 * the facing and most actions until IDEL or DIE arrives.
 */
using System;
using PrireLin.Base;
using PrireLin.Managers;
using UnityEngine;

public class PlayerAnimationContoller : MonoBehaviour
{
    private PlayerAniConifg.directionStatus _directionStatus;
    private PlayerAniConifg.actionStatus _actionStatus;
    private PlayerAniConifg.actionStatus _lastActionStatus;
    
    public float senser; 

    private PlayerVO playerVo;
    private PlayerView playerView;

    /// <summary>
    /// Slope limits for 30° and 60°, about 0.577 and 1.732, which calcDirection uses to split each
    /// quadrant into three sectors.
    /// </summary>
    float Tan30 = Mathf.Sqrt( 3) / 3;
    float Tan60 = Mathf.Sqrt(3 );

    [HideInInspector]
    public Vector3 VecNorth = new Vector3( 0,  1f, 0)  ;
    [HideInInspector]
    public Vector3 VecNorthEast = new Vector3(0.7f, 0.7f, 0);
    [HideInInspector]
    public Vector3 VecEast = new Vector3(1f, 0, 0);
    [HideInInspector]
    public Vector3 VecSouthEast = new Vector3(0.7f, -0.7f, 0);
    [HideInInspector]
    public Vector3 VecSouth = new Vector3(0, -1f, 0);
    [HideInInspector]
    public Vector3 VecSouthWest = new Vector3(-0.7f, -0.7f, 0);
    [HideInInspector]
    public Vector3 VecWest = new Vector3(-1f, 0, 0);
    [HideInInspector]
    public Vector3 VecNorthWest = new Vector3(-0.7f, 0.7f, 0);

    public void Init()
    {
        playerVo = gameObject.GetComponent<PlayerVO>();
        playerView = gameObject.GetComponent<PlayerView>();
        _actionStatus = PlayerAniConifg.actionStatus.IDEL;
        changeDirectionStatus(playerVo.InitDIR); 
    }

    /// <summary>
    /// 根据传入的方向固定值设置方向
    /// </summary>
    /// <param name="direction"></param>
    public void changeDirectionStatus(Int32 direction)
    {
        // A zero or negative value falls back to enum value 5; positive values are cast without a
        // range check.
        if (direction <= 0)
            direction = 5;
        _directionStatus = (PlayerAniConifg.directionStatus)direction; 
    }

    /// <summary>
    /// 利用偏移值计算方向
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void changeDirectionStatus(float x, float y)
    {
        // While attacking, offsets are ignored and the facing stays as it was.
        if (isAttackAction)
        {
            return;
        }

        // Each branch passes the quadrant's base direction and orders the offset so that
        // calcDirection's ratio is the sideways component over the component along that base; e.g.
        // x=1, y=1 calls calcDirection(1, 1, NORTH). An offset of (0, 0) matches no branch and
        // leaves the facing unchanged.
        if (y > 0 && x>=0)
        {
            calcDirection (y,x,PlayerAniConifg.directionStatus.NORTH);
        }
        else if(y <= 0 && x>0)
        {
            calcDirection(x,y,PlayerAniConifg.directionStatus.EAST);
        }
        else if(y<0 && x<=0)
        {
            calcDirection(y,x,PlayerAniConifg.directionStatus.SOUTH);
        }
        else if(y>=0 && x<0)
        {
            calcDirection(x,y,PlayerAniConifg.directionStatus.WEST);
        }
    }

    /// <summary>
    /// 利用偏移值计算当前方向
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="directionStatus"></param>
    private void calcDirection(float x ,float y, PlayerAniConifg.directionStatus directionStatus)
    {

        var status = directionStatus;
        if(x ==0 ||y==0)
        {
            status = directionStatus;
        }
        else
        {
            // A ratio below Tan30 keeps the base, one between Tan30 and Tan60 adds one to the enum
            // value, and one above Tan60 adds two. For example, (1, 1) gives a ratio of 1, so
            // NORTH+1; x=1, y=0.2 takes the EAST branch with a ratio of 0.2, so EAST.
            var tan = Math.Abs((y) / x);

            if (tan < Tan30)
            {
                status = directionStatus;
            }else if(tan>Tan30 && tan< Tan60)
            {
                status = directionStatus + 1;
            }
            else if(tan>Tan60)
            {
                status = directionStatus + 2;
            }
        }

		int r = 0;
		// Values above 8 wrap by modulo 8, so 9 becomes 1 and 10 becomes 2; 8 itself is kept.
		if ((int)status > 8) {
			r = (int)status % 8;
		} else {
			r = (int)status;
		}

		var lastDirection = _directionStatus;
		_directionStatus = (PlayerAniConifg.directionStatus)r;
        // The event fires only when the facing changed, the VO exists and PlayerManager reports
        // this player as the local one.
        if(playerVo != null && _directionStatus != lastDirection && PlayerManager.instance.isMe (playerVo)) {
			EventManager.instance.DispatchEvent (EventManager.instance, "HERO_DIRECTION_CHANGE", new System.Object[]{ _directionStatus });
        }
    }

    /// <summary>
    /// 改变指定动作为当前动作
    /// </summary>
    /// <param name="action"></param>
    public void changeActionStatus(PlayerAniConifg.actionStatus action)
    {
        // DIE is final: no later request, not even IDEL, replaces it.
        if (actionStatus == PlayerAniConifg.actionStatus.DIE)
            return;

        // During an attack, only IDEL or DIE can replace it; WALK or another ATTACK is dropped.
        if(isAttackAction && (action != PlayerAniConifg.actionStatus.IDEL) && action != PlayerAniConifg.actionStatus.DIE)
        {
            return;
        }

        if (actionStatus != action)
        {
            _actionStatus = action;
            // The riding substitution, the event and the sound apply only to VOs of type Player;
            // other types just store the requested action.
            if(playerVo != null && playerVo.type == PlayerData.PlayerType.Player)
            {
                if (playerView !=null &&playerView.isRiding())
                {
                    // While riding, IDEL and WALK are swapped for their riding forms; other
                    // actions are stored as requested.
                    if(action == PlayerAniConifg.actionStatus.IDEL)
                    {
                        _actionStatus = PlayerAniConifg.actionStatus.RIDEIDEL;
                    }else if(action == PlayerAniConifg.actionStatus.WALK)
                    {
                        _actionStatus = PlayerAniConifg.actionStatus.RIDEWALK;
                    }
                }

				if (PlayerManager.instance.isMe (playerVo)) {
					// The event carries the stored action, which may be the riding form, while the
					// sound check uses the requested action: a WALK or RIDEWALK request plays the
					// "walk" clip and any other change stops it.
					EventManager.instance.DispatchEvent (EventManager.instance, "HERO_ACTION_CHANGE", 
					                                     new System.Object[]{ _actionStatus });
					//播放走路声音
					if(action == PlayerAniConifg.actionStatus.WALK || action == PlayerAniConifg.actionStatus.RIDEWALK )
					{
						MusicManager.instance.PlayMusic ("walk", 0f, -1f);
					}else
					{
						MusicManager.instance.StopMusic ("walk");
					}
				}
            }
        }
    }

    public bool isAttackAction
    {
        get
        {
            return _actionStatus == PlayerAniConifg.actionStatus.ATTACK;
        }
    }

    public PlayerAniConifg.actionStatus actionStatus
    {
        get
        {
            return _actionStatus;
        }
    }

    public PlayerAniConifg.directionStatus directionStatus
    {
        get
        {
            return _directionStatus;
        }
    }

    internal bool IsIdle(bool isIncludeRide)
    {
        // With isIncludeRide true, the riding form also counts.
        return actionStatus == PlayerAniConifg.actionStatus.IDEL ||
        (isIncludeRide && actionStatus == PlayerAniConifg.actionStatus.RIDEIDEL);
      }

    internal bool IsWalking(bool isIncludeRide)
    {
        return actionStatus == PlayerAniConifg.actionStatus.WALK  ||
        (isIncludeRide &&   actionStatus == PlayerAniConifg.actionStatus.RIDEWALK);
    }

    internal bool IsUpDirection()
    {
        // EAST and WEST count as up along with the three north facings; SOUTH, SOUTHEAST and
        // SOUTHWEST return false.
        return directionStatus == PlayerAniConifg.directionStatus.WEST ||
        directionStatus == PlayerAniConifg.directionStatus.EAST ||
        directionStatus == PlayerAniConifg.directionStatus.NORTH ||
        directionStatus == PlayerAniConifg.directionStatus.NORTHEAST ||
        directionStatus == PlayerAniConifg.directionStatus.NORTHWEST;
    }

    internal bool IsRightDirection()
    {

        return directionStatus == PlayerAniConifg.directionStatus.SOUTHEAST ||
        directionStatus == PlayerAniConifg.directionStatus.EAST ||
        directionStatus == PlayerAniConifg.directionStatus.NORTHEAST;
    }
    
    /// <summary>
    /// 返回自身的前方向量
    /// </summary>
    /// <returns></returns>
    public Vector3 GetDirection()
    {
        // Stays Vector3.zero when the facing is none of the eight listed values.
        var rst = Vector3.zero;
        if (directionStatus == PlayerAniConifg.directionStatus.NORTH) {
            rst = VecNorth;
        } else if (directionStatus == PlayerAniConifg.directionStatus.NORTHEAST) {
            rst = VecNorthEast;
        } else if (directionStatus == PlayerAniConifg.directionStatus.EAST) {
            rst = VecEast;
        } else if (directionStatus == PlayerAniConifg.directionStatus.SOUTHEAST) {
            rst = VecSouthEast;
        } else if (directionStatus == PlayerAniConifg.directionStatus.SOUTH) {
            rst = VecSouth;
        } else if (directionStatus == PlayerAniConifg.directionStatus.SOUTHWEST) {
            rst = VecSouthWest;
        } else if (directionStatus == PlayerAniConifg.directionStatus.WEST) {
            rst = VecWest;
        } else if (directionStatus == PlayerAniConifg.directionStatus.NORTHWEST) {
            rst = VecNorthWest;
        }
        return rst;
    }
}
