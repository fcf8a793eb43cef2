using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

/// <summary>
/// Auto-fight helper that runs every 0.1 s. It destroys itself once it attacks, hands off to
/// auto-pickup, or loses its reason to run.
/// </summary>
public class TargetSeeker : MonoBehaviour {
	[HideInInspector]
	public long SkillID = 0;

	private PlayerVO SeekerData;

	private bool IsGuide = false;

	private bool IsDestroyed = false;

	private NavigationAgentComponent navAgent;
	private PlayerAnimationContoller playerAniControl;

	private GameObject selectedTarget;
	private PlayerVO selectedTargetVO;
	private int skillDistance;
	private float playerDistance;

	private Config.SceneMon taskTargetInfo;
	// Use this for initialization
	void Start () {
		playerAniControl = gameObject.GetComponent<PlayerAnimationContoller> ();
		SeekerData = gameObject.GetComponent<PlayerVO>();
		navAgent = gameObject.GetComponent<NavigationAgentComponent>();
		if(DungeonManager.instance.IsAtDungeon){
			dungeonsMonsterRectList = MapSceneManager.instance.getCurMapMonsterRectInfoList(0);
		}
		taskTargetInfo = TaskManager.instance.GetTaskTargetMonsterData ();

		FindFightTarget ();
		InvokeRepeating("UpdateSeeker",0.1f,0.1f);
	}

	void FindFightTarget(){
		selectedTargetVO = FightManager.instance.selectedTargetVO;
		// Retarget when there is no selection, or when the selection is invalid.
		if(selectedTargetVO == null || IsInValidPlayerVO(selectedTargetVO)) {
			GameObject target = findTarget ();
			if(target != null){
				FightManager.instance.SetSelectedAvatar (target.GetComponent<PlayerVO>());
			}else if(SkillID == 121201 || SkillID == 120901) {
				FightManager.instance.useSkill(0,PlayerManager.me.id,PlayerManager.heroVO.type,SkillID);
			}
		}
	}

	private bool IsValidTaskTarget(PlayerVO selectedTargetVO) {
		if(taskTargetInfo == null) return false;
		return selectedTargetVO.type == PlayerData.PlayerType.Monster && taskTargetInfo.monId == selectedTargetVO.ResConfigID;
	}

	/// <summary>
	/// Has a side effect: a target at 0 HP or below gets PlayerDead played before it counts as
	/// invalid.
	/// </summary>
	public static  bool IsInValidPlayerVO(PlayerVO selectedTargetVO){
		if(selectedTargetVO != null && selectedTargetVO.curHP<=0)
		{
			selectedTargetVO.playerView.PlayerDead();
		}
		return selectedTargetVO == null || selectedTargetVO.curHP <= 0 || NpcManager.IsNpc (selectedTargetVO) || PetManager.instance.IsMyPet (selectedTargetVO);
	}


	private Vector2	LastTargetPos;
	private Vector2	LastSeekerPos;
	List<Config.SceneMon> dungeonsMonsterRectList;
	private int lastWanderPosIndex = 0;

	//auto fight loop for every target seeker
	private void UpdateSeeker() {
		//if is change scene , skip the update function
		if(MapSceneManager.IsChangingScene) {
			return;
		}

		//find selected target again
		selectedTarget = FightManager.instance.selectedTarget;
		selectedTargetVO = FightManager.instance.selectedTargetVO;


		if(this.SeekerData == null) {
			SeekerData = gameObject.GetComponent<PlayerVO>();
		}

		//without selected target , wander around the map to search target
		//activity copy map do not have any target randon walkable map grids
		//if is in change scene , we will skip update
		//if is locked by some event , will stop
		if(selectedTarget == null && this.SeekerData != null) {
			// Wandering continues only under auto-attack or when a task target exists. Otherwise
			// the seeker ends.
			if(FightManager.ENABLE_AUTO_ATK || taskTargetInfo != null) {
				///drop buff or item check first
				if(lastWanderToGrid == SeekerData.curGridPos) {
					lastWanderToGrid = Vector2.zero;
					//wander to pos has arrived , but still an no target
					//seek target again
					FindFightTarget ();
				} else if(lastWanderToGrid == Vector2.zero) {

					//if auto attack , first to pick the drop item or money
					//but in the boss scene , its unnecessary
					if(FightManager.ENABLE_AUTO_ATK) {
						ResourceGood pickableDrop = MapItemManager.instance.GetPickableDrop(null);
						// Drops come before coins, and drops are skipped when the backpack is
						// full. The pickup action takes over and this seeker ends.
						if(!ItemManager.instance.isBackpackFull() && pickableDrop!=null)
						{
							//turn on the seek target again

							PrireLin.ZALMERIOBaseEngine.AddTickObject(new AutoPickDropAction(null));
							DestroySeeker();
							return;
						}

						ResourceGood pickMoney = MapItemManager.instance.GetPickableMoney();
						if(MapItemManager.instance.CanPickCoin() && pickMoney!=null)
						{
							PrireLin.ZALMERIOBaseEngine.AddTickObject(new AutoPickDropAction(pickMoney));
							DestroySeeker();
							return;
						}
					}

					if(dungeonsMonsterRectList != null && dungeonsMonsterRectList.Count > 0) {
						lastWanderPosIndex ++;
						// Dungeons cycle through monster spawn areas in turn. The index starts by
						// incrementing, so the first wander uses entry 1 modulo the count.
						Rect pointRect = MapSceneManager.instance.GetRangeRect(dungeonsMonsterRectList[lastWanderPosIndex%dungeonsMonsterRectList.Count].range);
						lastWanderToGrid = MapSceneManager.PathGrid.GetRectRandomWalkablePos(pointRect);
					} else {
						// Outside dungeon areas the seeker wanders to a random walkable cell, with
						// 5 given as the range argument around the current cell.
						lastWanderToGrid = MapSceneManager.PathGrid.GetRectRandomWalkablePos (SeekerData.curGridPos, 5);
					}

					navAgent.MoveToNode (lastWanderToGrid, float.MaxValue);
				} else {
					GameObject target = findTarget ();
					if(target != null) {
						FindFightTarget ();
						lastWanderToGrid = Vector2.zero;
						navAgent.CancelActiveRequest ();
					}
				}
			} else {
				DestroySeeker();
			}
		} else {
			//target is not too far away; and in attack range , attack it
			// player distance < 3
			//used to avoid hero keep moving
			if(IsInValidPlayerVO(selectedTargetVO)) {
				if(FightManager.ENABLE_AUTO_ATK || taskTargetInfo != null){
					FindFightTarget();
				}else{
					DestroySeeker ();
				}
			} else {
				if(this.SeekerData == null || navAgent == null) {
					DestroySeeker();
					return;
				}

				//target has move , seeker is change its position
				//need to recalculate
				if(this.SeekerData.curGridPos != LastSeekerPos || LastTargetPos != selectedTargetVO.curGridPos) {
					//skill distance + 1
					GameSkill skill = SkillManager.instance.GetSkillInfo(SkillID);
					skillDistance = skill.mskillinfo.distince;
					// Short skills of range 3 or less get one extra cell, because the check below
					// uses strict less-than. Example: range 2 becomes 3, so a target 2 cells away
					// is in range.
					if(skillDistance <= 3) {
						skillDistance ++;
					}

					playerDistance = Mathf.Max(Mathf.Abs(SeekerData.curGridPos.x - selectedTargetVO.curGridPos.x),Mathf.Abs(SeekerData.curGridPos.y - selectedTargetVO.curGridPos.y));
					if(playerDistance < skillDistance) {
						navAgent.CancelActiveRequest();
						EventManager.instance.DispatchEvent(EventManager.instance,"attack_target",new object[]{ selectedTarget});
						FightManager.instance.useSkill(0,selectedTargetVO.playerID,selectedTargetVO.type,SkillID);
						DestroySeeker();
					} else {
						// When the joystick is touched, the seeker gives control back to the
						// player.
						if(PlayerInputManager.instance.IsJoyStickTouched ()) {
							//usually this circumstance is happened when the player is guiding
							//we need to destory the seeker for not grab the control right of player
							DestroySeeker();
						} else {
							//only when target move , the agent will go ahead
							if(LastTargetPos != selectedTargetVO.curGridPos) {

								navAgent.MoveToNode (selectedTargetVO.curGridPos, float.MaxValue);
							}
							LastTargetPos = selectedTargetVO.curGridPos;
							LastSeekerPos = SeekerData.curGridPos;
						}
					}
				}
			}
		}
	}

	//find target
	private GameObject findTarget()
	{	
		SeekResult result = new SeekResult ();
		// 1000 acts as the starting nearest distance, so only monsters closer than that can be
		// chosen.
		result.distance = 1000;
		result.playerView = null;

		List<MapAvatarData> scenes = MapAvatarManager.instance.getScenePlayers (false);

		float distance;

		foreach(MapAvatarData data in scenes) {
			PlayerVO info = data.PlayerVO;

			if(data.AvatarView == PlayerManager.instance.playerView) continue;
		
			if(info.isDead ()) continue;

			//not active in scene
			if(!data.AvatarView.activeInHierarchy) continue;

			if(IsInValidPlayerVO(info)) continue;

			if(taskTargetInfo != null && !IsValidTaskTarget(info)) continue;
		
			// Only monsters outside the player's family are candidates, compared by Chebyshev grid
			// distance.
			if(info.type == PlayerData.PlayerType.Monster && !PlayerManager.instance.isMyFamily(info)) {
					Vector2 temp = (this.SeekerData.curGridPos);
					distance = Mathf.Max( Mathf.Abs( temp.x - info.curGridPos.x) , Mathf.Abs( this.SeekerData.curGridPos.y - info.curGridPos.y ));
					if(distance < result.distance) {
						result.distance = distance;
						result.playerView = data.AvatarView;					
				}
			}
		}
		return result.playerView;
	}
	
	public void DestroySeeker() {
		if(navAgent != null){
			navAgent.CancelActiveRequest ();
		}
		//only clear the content and then let the destory the script
		Destroy (this);
	}

	private Vector2 lastMoveToPosition = Vector2.zero;
	private Vector2 lastWanderToGrid = Vector2.zero;
}

public class SeekResult {
	public float distance;
	public GameObject playerView;
}
