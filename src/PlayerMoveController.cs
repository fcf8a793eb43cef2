/*
 * Moves a player or monster in per-frame steps toward a target grid cell. Update either starts a
 * step sequence, using a speed from GetPlayerSpeed or GetMonsterSpeed, or keeps stepping until the
 * step count runs out. SetFinalPositionState snaps the object to the cell centre and sets it idle.
 * It then takes the next queued target or disables the component. Vector2.zero is the no-target
 * value throughout. Jumps that are too long skip the walk and snap at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMoveController : MonoBehaviour {
	private PlayerVO playerData;

	private PlayerView playerView;

	/// <summary>
	/// Target that the current step sequence was computed for. A difference from CurToPositionGrid
	/// marks a new target.
	/// </summary>
	private Vector2 lastToGridPos = Vector2.zero;

	private Vector2 _lastUpdatePosition;

	private NavigationAgentComponent naviAgent;

	private PlayerAnimationContoller aniControl;

	// Use this for initialization
	void Start () {
		playerData = GetComponent<PlayerVO>();
		playerView = GetComponent<PlayerView>();
		playerTransform = GetComponent<Transform>();
		naviAgent = gameObject.GetComponent<NavigationAgentComponent>();
		aniControl = gameObject.GetComponent<PlayerAnimationContoller>();
	}

	private static Dictionary<PlayerAniConifg.directionStatus, Vector3> SpeedDict = new Dictionary<PlayerAniConifg.directionStatus, Vector3>();
	private Transform playerTransform;
	private Vector3 nextPos;
	private Vector3 curSpeed;

	private float speedLen;
	private int lastIndex;
	private int stepCount = 0;

	// Update is called once per frame
	void Update () {
		if(CurToPositionGrid == Vector2.zero) return;

		if(this.playerView == null) return;

		if(!this.playerView.IsAvailable()) {
			CurToPositionGrid = Vector2.zero;
			return;
		}

		//player die
		if(this.playerData.isDead()) {
			this.aniControl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL); 
			return;
		}

		//is doing attack action ,move must be stop
		if(aniControl.isAttackAction) {
			return;
		}

		// A new target resets the frame counter, computes a fresh speed and takes the first step
		// in this same frame.
		if(lastToGridPos != CurToPositionGrid) {
			lastToGridPos = CurToPositionGrid;
			lastIndex = 0;
			if(playerData.type == PlayerData.PlayerType.Player) {
				GetPlayerSpeed ();
			} else {
				GetMonsterSpeed ();
			}

			//move map
			if(curSpeed != Vector3.zero) {
				lastIndex ++;
				playerTransform.position += curSpeed;
				aniControl.changeActionStatus (PlayerAniConifg.actionStatus.WALK);
				this.playerData.curGridPos = MapSceneManager.PathGrid.GetNode(playerTransform.position);
			}

		} else {

			if(curSpeed == Vector3.zero) {
				lastIndex = 0;
				SetFinalPositionState ();
				return;
			}

			// Once the planned frames are used up, the walk ends if IsMoveStop is 0. Otherwise it
			// overshoots by at most 10 extra frames before snapping.
			if(lastIndex >= stepCount) {
				if(playerData.IsMoveStop == 0 ||
				   lastIndex - stepCount > 10) {
					lastIndex = 0;
					//adjust position
					curSpeed = Vector3.zero;
					SetFinalPositionState ();
					return;
				}
			}

			lastIndex ++;
			aniControl.changeActionStatus (PlayerAniConifg.actionStatus.WALK);
			// Continuing steps force z to 0, unlike SetFinalPositionState, which keeps the current
			// z.
			playerTransform.position = new Vector3( playerTransform.position.x + curSpeed.x , playerTransform.position.y + curSpeed.y ,0);
		}
	}

	private int deltSpeed
	{
		get{
			if(this.playerData.type == PlayerData.PlayerType.Monster) {
				return 30;
			} else {
				return 24;
			}
		}
	}

	private void GetMonsterSpeed() {
		Vector2 temp = (playerData.curGridPos - CurToPositionGrid);
		float distance = Mathf.Abs( temp.x ) + Mathf.Abs( temp.y );
		// Distance is Manhattan, so a target more than two cells away makes the monster snap there
		// instead of walking.
		if(distance > 2) {
			//尝试瞬移
			SetFinalPositionState();
		} else {
			// One cell takes 9 frames. Two cells, straight or diagonal, take 14.
			if(distance == 1) {
				stepCount = 9;
			} else {
				stepCount = 14;
			}
			aniControl.changeDirectionStatus (- temp.x,-temp.y);
			aniControl.changeActionStatus (PlayerAniConifg.actionStatus.WALK);

			// The cached speed is keyed by direction only, so the first distance seen for a
			// direction sets the speed used for that direction from then on.
			if(SpeedDict.ContainsKey (aniControl.directionStatus)) {
				curSpeed = SpeedDict [aniControl.directionStatus];
			} else {
				if(distance == 1) {
					curSpeed = aniControl.GetDirection () * 0.09375f / 9;
				} else {
					curSpeed = aniControl.GetDirection () * 0.1325825f / 14;
				}
				SpeedDict.Add (aniControl.directionStatus, curSpeed);
			}

		}
	}

	private void GetPlayerSpeed()
	{
		Vector2 temp = (playerData.curGridPos - CurToPositionGrid);
		// Chebyshev distance: a diagonal cell counts as 1. Targets more than 3 cells away snap.
		float distance = Mathf.Max( Mathf.Abs( temp.x ) , Mathf.Abs( temp.y ) );
		if(distance > 3) {
			//尝试瞬移
			SetFinalPositionState();
		} else {
			Vector3 targetToGridPosition = MapSceneManager.PathGrid.GetCellCenter((int)CurToPositionGrid.x,(int)CurToPositionGrid.y);
			targetToGridPosition = new Vector3 (targetToGridPosition.x, targetToGridPosition.y, 0);
			Vector3 curLocalPosition = new Vector3 (playerTransform.position.x, playerTransform.position.y ,0);

			float deltDistance = Vector3.Distance (curLocalPosition, targetToGridPosition);

			long useTime = playerData.toGridTime + 200;

			// Example: toGridTime 300 gives useTime 500. 500 / 41.67 is about 11.999, so stepCount
			// is 11.
			this.stepCount = (int)Mathf.Abs (Mathf.Floor (useTime / 41.67f));

			Vector3 tDir = targetToGridPosition - curLocalPosition;
			this.aniControl.changeDirectionStatus (tDir.x, tDir.y);
			this.aniControl.changeActionStatus (PlayerAniConifg.actionStatus.WALK);

			// Each frame covers 1/stepCount of the straight-line gap, so the target is reached
			// after stepCount frames.
			curSpeed = (targetToGridPosition - curLocalPosition).normalized * (deltDistance/stepCount);
		}
	}

	/// <summary>
	/// Any exception while snapping is discarded, so the queue handling below still runs.
	/// </summary>
	public void SetFinalPositionState() {
		stepCount = 0;
		curSpeed = Vector2.zero;
		try{
			if(playerData != null) {
				playerData.curGridPos = CurToPositionGrid;

				Vector3 pos = Vector3.zero;
				if(MapSceneManager.PathGrid != null) {
					pos = MapSceneManager.PathGrid.GetCellCenter((int)CurToPositionGrid.x,(int)CurToPositionGrid.y);
				}

				if(playerTransform != null) {
					playerTransform.position = new Vector3(pos.x, pos.y, playerTransform.position.z);
				}

				if(aniControl != null) {
					aniControl.changeActionStatus (PlayerAniConifg.actionStatus.IDEL); 
				}


				if(playerData.type == PlayerData.PlayerType.Player && aniControl != null) {
					aniControl.changeDirectionStatus (playerData.synDirection);
				}
			}
		}catch (System.Exception){
		}
		//if has target pos in queue
		if(this.toPositionQueue.Count == 0) {
			CurToPositionGrid = Vector2.zero;
			this.enabled = false;
		} else {
			CurToPositionGrid = toPositionQueue.Dequeue();
		}
	}

	/// <summary>
	/// Clearing lastToGridPos makes the next MoveToGrid target count as new in Update, even if it
	/// equals the old one.
	/// </summary>
	public void CancelCurMove() {
		if( aniControl != null && aniControl.actionStatus == PlayerAniConifg.actionStatus.WALK) {
			aniControl.changeActionStatus(PlayerAniConifg.actionStatus.IDEL);
		}
		toPositionQueue.Clear ();
		CurToPositionGrid = Vector2.zero;
		lastToGridPos = Vector2.zero;
		curSpeed = Vector3.zero;
	}

	private Vector3 lastLocalPosition = Vector3.zero;
	private Vector3 lastPosition = Vector3.zero;

	private Queue<Vector2> toPositionQueue = new Queue<Vector2>();
	private Vector2 CurToPositionGrid = Vector2.zero;

	public void MoveToGrid(Vector2 toGridPos) {
		if(!this.enabled) this.enabled = true;
		Vector2 lastPosition = this.playerData.curGridPos;
		// A jump of more than 4 cells on either axis clears the queue and snaps at once.
		if(Mathf.Abs(lastPosition.x - toGridPos.x) > 4 || Mathf.Abs(this.playerData.curGridPos.y - toGridPos.y) > 4) {
			this.CurToPositionGrid = toGridPos;
			this.toPositionQueue.Clear ();
			this.SetFinalPositionState();
		} else {
			// With an empty queue, the new target replaces the current one. Otherwise it waits in
			// the queue behind earlier ones.
			if(this.toPositionQueue.Count == 0) {
				this.CurToPositionGrid = toGridPos;
			} else {
				this.toPositionQueue.Enqueue (toGridPos);
			}
		}
	}
}
