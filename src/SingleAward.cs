/*
 * One invite reward row: it lays out the reward goods of a config entry as item slots, sets the
 * claim button from the server state, shows a progress label and sends a claim request when
 * clicked. setSingleAwardDeta must run with non-null data before SetState or a click, because both
 * read the config it stores. Item slots are pooled in mItemSlotList and reused by position across
 * calls.
 */
using UnityEngine;
using Config;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

public class SingleAward : MonoBehaviour
{
	public GameObject item1;
	public UIButton btnTakeItem;

    FriendInviteData currentFriendInviteData;
    int mNumItem;

	List<CommonItemSlot> mItemSlotList = new List<CommonItemSlot>();
	public GameObject tipPos;
	public UILabel nProcessLabel;

	private void Start ()
    {
        Pool.GetComponent<UIEventListener>(btnTakeItem).onClick = OnClickBtnTakeItem;
    }
    private void OnClickBtnTakeItem(GameObject go)
    {
		var reqInviteRewards = new GetInviteRewardReq ();
		// The reward id sent is the config entry's id stored by setSingleAwardDeta.
		reqInviteRewards.reward_id = currentFriendInviteData.id;
		Facade.Instance.SendNotification (Social_NewCommand.NAME, reqInviteRewards, "_SOCIAL_TAKE_INVITE_ITEM");
    }
    public void setSingleAwardDeta(FriendInviteData friendInviteData)
    {
		if (friendInviteData != null) {
			currentFriendInviteData = friendInviteData;
			mNumItem = friendInviteData.rewardGoods.Count;
		
			List<RewardGoods> tempRewardGoods = friendInviteData.rewardGoods;
			int index = 0;
			// Hides every pooled slot so slots beyond the goods shown this time stay hidden.
			foreach (var item in mItemSlotList) {
				item.gameObject.SetActive (false);
			}

			for (int j = 0; j < tempRewardGoods.Count; j++) {
				Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(tempRewardGoods [j].goodsId);
				if (goodsCfg == null) {
					continue;
				}
				// Goods pass when career is 0, or when career matches and sex matches or is 0;
				// skipped goods do not advance index, so shown slots pack to the left.
				if ((goodsCfg.career == PlayerManager.me.career && (goodsCfg.sex == PlayerManager.me.sex
					|| goodsCfg.sex == 0)) || goodsCfg.career == 0) {
					var vEffectOffset = Vector3.zero;
					// Slots are 135 units apart, so the third shown item, index 2, is offset by
					// 270 on x.
					vEffectOffset.x = index * 135.0f;
					if (mItemSlotList.Count <= index) {
						mItemSlotList.Add (ManagerTemplate<UIManager>.instance.createItemSlot (item1, UIManager.ObjectType.OT_ITEM));
						// The offset is added only when the slot is created; a reused slot keeps
						// the position it already has.
						mItemSlotList [index].gameObject.transform.localPosition += vEffectOffset;
					}
					mItemSlotList [index].txtItemName.gameObject.SetActive (true);
					mItemSlotList [index].UpdateSlotWithNum (tempRewardGoods [j].goodsId, Vector3.zero, tempRewardGoods [j].number, mItemSlotList [index].txtItemName, true);
					mItemSlotList [index].gameObject.SetActive (true);
					mItemSlotList [index].tipsPlace = tipPos;
				} else {
					continue;
				}
				index ++;
			}
		}
    }
	
	public void SetState(InviteRewardDataInfo inviteRewardDataInfo){
		// Claiming is enabled only in OPEN status; ALREADY_GET also replaces the button caption.
		btnTakeItem.isEnabled = inviteRewardDataInfo.status == (byte)InviteRewardDataStatus.OPEN;
		if(inviteRewardDataInfo.status == (byte)InviteRewardDataStatus.ALREADY_GET){
			btnTakeItem.GetComponentInChildren<UILabel>().text = OTManager.Get("COMMON_ALREADY_GET_REWARD");
		}
		string pro = "[f3eeb4]";
		// Progress turns green once process reaches total, e.g. 3/3, and otherwise matches the
		// description colour.
		if(inviteRewardDataInfo.process >= inviteRewardDataInfo.total){
			pro = "[00ff00]";
		}
		nProcessLabel.text = "[f3eeb4]" + currentFriendInviteData.desc + "[-]  " + pro + inviteRewardDataInfo.process + "/" + inviteRewardDataInfo.total + "[-]";
	}
}
