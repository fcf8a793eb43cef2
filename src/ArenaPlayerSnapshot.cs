/*
 * One player card on the arena page, used both for the player's own card and for opponent cards.
 * UpdatePlayerSnapshot fills name, power and model from a PlayerAllInfo, taking the own-player
 * path when the id matches PlayerManager.me. UpdateSnapShotBaseInfo stores the ClashFightList
 * entry whose rank is shown. Clicking the card opens player interaction for other players, and the
 * challenge button turns ArenaManager.CalCanChallenge into one of four notifications.
 */
using System.Collections.Generic;
using UnityEngine;

using NetProtocol;
using Config;

using PrireLin.Managers;

using PureMVC.Patterns;

public class ArenaPlayerSnapshot : MonoBehaviour
{
	public UIButton btnPlayer;
	public UIButton btnChallenge;
	public UILabel txtPlayerName;
	public UILabel txtPlayerPower;
	public UILabel txtPlayerRank;

	public RoleEquipView roleview;

	/// <summary>
	/// Set only through UpdatePlayerSnapshot; both click handlers do nothing while it is null.
	/// </summary>
	private PlayerAllInfo myPlayerInfo;
	public ClashFightList BaseFightInfo{
		get{return mBaseFightInfo;}
	}
	private ClashFightList mBaseFightInfo;
	
	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnPlayer).onClick = OnClickbtnPlayer;
		Pool.GetComponent<UIEventListener>(btnChallenge).onClick = OnClickbtnChallenge;
	}

	private void OnClickbtnPlayer(GameObject go){
		if((myPlayerInfo != null) && (myPlayerInfo.id != PlayerManager.me.id)){
			Facade.Instance.SendNotification("TOWN_SHOW_PLAYER_INTERACTION", myPlayerInfo);
		}
	}

	/// <summary>
	/// Code 1 starts the challenge with the stored ClashFightList entry. Codes 2 to 4 ask for a VIP
	/// purchase, a chance purchase or a VIP upgrade, and any other value does nothing.
	/// </summary>
	private void OnClickbtnChallenge(GameObject go){
		if(myPlayerInfo != null){
			int canchallenge = ArenaManager.instance.CalCanChallenge();
			switch(canchallenge){
			case 1:
				Facade.Instance.SendNotification(ArenaNotes.ARENA_START_CHALLENGE, mBaseFightInfo);
				break;
			case 2:
				Facade.Instance.SendNotification(ArenaNotes.ARENA_NEED_BUY_VIP);
				break;
			case 3:
				Facade.Instance.SendNotification(ArenaNotes.ARENA_NEED_BUY_CHANCE);
				break;
			case 4:
				Facade.Instance.SendNotification(ArenaNotes.ARENA_NEED_UP_VIP);
				break;
			}
		}
	}

	public void UpdateSnapShotBaseInfo(ClashFightList baseinfo){
		// Reference comparison: passing the same object again changes nothing. A null entry is
		// stored but leaves the rank label as it was.
		if(mBaseFightInfo != baseinfo){
			mBaseFightInfo = baseinfo;
			if(mBaseFightInfo !=null && txtPlayerRank != null){
				txtPlayerRank.text = OTManager.instance.GetOT("ARENA_COMMON_RANK", mBaseFightInfo.rank.ToString());
			}
		}

	}

	public void UpdatePlayerSnapshot(PlayerAllInfo playerinfo){
		// The own card takes its equipment view from PlayerManager.PlayerVO and its rank from
		// ArenaManager.ArenaInfo, while other players use their own outlook properties.
		if(playerinfo.id == PlayerManager.me.id){
			myPlayerInfo = playerinfo;
			if(myPlayerInfo != null){
				if(txtPlayerName != null){
					if(playerinfo.id == PlayerManager.me.id){
						txtPlayerName.text = myPlayerInfo.nick_name;
					}else{
						txtPlayerName.text = myPlayerInfo.nick_name;
					}
				}
				if(txtPlayerPower != null){
					txtPlayerPower.text = OTManager.instance.GetOT("COMMON_POWER", myPlayerInfo.power.ToString());
				}
				if(roleview != null){
					roleview.UpdateEquipView(PlayerManager.PlayerVO);
				}
				
				
				int rank = ArenaManager.instance.ArenaInfo.rank;
				txtPlayerRank.text = OTManager.instance.GetOT("ARENA_COMMON_RANK", rank.ToString());
			}
		}else if(myPlayerInfo != playerinfo){//刷新对手,这里只刷新一次
			myPlayerInfo = playerinfo;
			if(myPlayerInfo != null){
				if(txtPlayerName != null){
					txtPlayerName.text = myPlayerInfo.nick_name;
				}
				if(txtPlayerPower != null){
					txtPlayerPower.text = OTManager.instance.GetOT("COMMON_POWER", myPlayerInfo.power.ToString());
				}
				if(roleview != null){
					// The outlook array is copied into a new list before being handed to the role
					// view.
					List<OutlookPopertyList> lst = new List<OutlookPopertyList>(myPlayerInfo.outlook_property);
					roleview.UpdateRoleView(lst,  myPlayerInfo.career, myPlayerInfo.sex);
				}
			}
		}


	}
}
