/*
 * Follows the object's grid cell and sends its position to the server. A change of cell sends a
 * moving update. A change of the animation action away from WALK sends a stop update.
 */
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class UpdatePlayerPosition : MonoBehaviour {
	private PlayerVO playerData;

	private PlayerAnimationContoller playerAniController;
	private Vector2 _lastUpdateVector;

	private NavigationAgentComponent naviAgent;

	private Vector3 _lastUpdatePosition;

	private PlayerAniConifg.actionStatus _lastUpdateAniAction;

	// Use this for initialization
	void Start () {
		playerAniController = GetComponent<PlayerAnimationContoller>();
		_lastUpdateVector = Vector2.zero;

		naviAgent = gameObject.GetComponent<NavigationAgentComponent>();
		playerData = GetComponent<PlayerVO>();
	}

	// Update is called once per frame
	void Update () {
		// _lastUpdatePosition changes only together with the grid cell, so movement inside one
		// cell looks up the node again on every frame.
		if(_lastUpdatePosition != transform.position) {
			Vector2 nowGrid = MapSceneManager.PathGrid.GetNode(transform.position);
			if(_lastUpdateVector != nowGrid) {
				GetComponent<PlayerView>().checkInCover();
				_lastUpdateVector = nowGrid;
				playerData.curGridPos = nowGrid;
				_lastUpdatePosition = transform.position;
				// Storing the action here means a cell change while walking does not also trigger
				// the stop check below in the same frame.
				_lastUpdateAniAction = playerAniController.actionStatus;
				SynPlayerPos(false);
			}
		}

		//chanage aniConn action status
		if(_lastUpdateAniAction != playerAniController.actionStatus) {
			if(_lastUpdateAniAction == PlayerAniConifg.actionStatus.WALK) {
				_lastUpdateAniAction = playerAniController.actionStatus;
				SynPlayerPos(true);
			}
		}
	}

	private void SynPlayerPos(bool isStop) {
		MapPetWalkReq data = new MapPetWalkReq ();
		// mode is 0 for a stop and 1 for movement. The position sent is the last recorded grid
		// cell, cast to short.
		data.mode = isStop?(byte)0:(byte)1;
		data.dir = (short)playerAniController.directionStatus;
		data.pos_x = (short)_lastUpdateVector.x;
		data.pos_y = (short)_lastUpdateVector.y;
		ProtocolManager.instance.SendMessage (12303, data);
	}
}
