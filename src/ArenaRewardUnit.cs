/*
 * One row of the rank reward list. UpdateUnit shows the rank range title and fills item slots from
 * ArenaManager.GetRewardItemlist. It enables the take button only when
 * ArenaManager.CanTakeArenaReward allows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using NetProtocol;
using Config;

using PrireLin.Managers;
using PureMVC.Patterns;

public class ArenaRewardUnit : MonoBehaviour
{
	public UIButton btnTakeReward;
	public List<ClonePrefab> clonePrefablist = new List<ClonePrefab>();
	private List<CommonItemSlot> rewarditemlist = new List<CommonItemSlot>();

	public UISprite spTitle;
	public UILabel txtTitle;


	void Start ()
	{
		Pool.GetComponent<UIEventListener>(btnTakeReward).onClick = OnClickbtnTakeReward;
		// Each cloned prefab's instance is cast to CommonItemSlot, and the resulting count fixes
		// how many items a row can show.
		clonePrefablist.ForEach((e)=>{
			rewarditemlist.Add((CommonItemSlot)e.instance);
		});

	}

	void OnClickbtnTakeReward(GameObject go){
		// The button stays disabled until a later UpdateUnit call recomputes it.
		btnTakeReward.isEnabled = false;
		Facade.Instance.SendNotification(ArenaCommand.NAME, null, ArenaNotes.ARENA_GET_RANK_REWARD);
	}

	public void UpdateUnit(Clashrewardcfg rewardcfg){
		if(rewardcfg == null){
			base.gameObject.SetActive(false);
		}else{

			// A range covering a single rank uses a sprite; for example, rankHead and rankEnd both
			// 3 give "PH_TB_3". A range such as 4 to 10 uses the text title instead.
			bool single = (rewardcfg.rankHead == rewardcfg.rankEnd);
			spTitle.gameObject.SetActive(single);
			txtTitle.gameObject.SetActive(!single);

			if(single){
				spTitle.spriteName = "PH_TB_" + rewardcfg.rankHead.ToString();
			}else{
				txtTitle.text = OTManager.instance.GetOT("ARENA_REWARD_TITLE", rewardcfg.rankHead.ToString(), rewardcfg.rankEnd.ToString());
			}

			List<InvGameItem> rewardItemlist = ArenaManager.instance.GetRewardItemlist(rewardcfg);

			// Slots past the number of reward items are reset and hidden. Items past the number of
			// slots are not shown.
			for(int i = 0; i < rewarditemlist.Count; i++){
				if(i < rewardItemlist.Count){
					CommonItem ci = new CommonItem();
					ci.item = rewardItemlist[i];
					ci.isShowItemName = false;
					rewarditemlist[i].UpdateCommonItemSlot(ci);
					rewarditemlist[i].gameObject.SetActive(true);
				}else{
					rewarditemlist[i].ResetSlotStyle();
					rewarditemlist[i].gameObject.SetActive(false);
				}
			}

			btnTakeReward.isEnabled = ArenaManager.instance.CanTakeArenaReward(rewardcfg);
		}
	}
}
