/*
 * Shows the player's own invite code, whether they were already invited, and a list of invite
 * reward rows. Data comes from the social manager's stored responses.
 * BuildDailyLoginGiftComponentList hides every existing row, sorts the server reward list by
 * status and builds one SingleAward per entry, one entry per frame, through a coroutine. Rows are
 * pooled in singleAwardList and reused by position, so the shared index counter must be reset
 * before each rebuild. Submitting parses the typed code as a long and sends it to
 * Social_NewCommand, and copying puts the player's own code on the clipboard.
 */
using UnityEngine;
using System.Collections;
using NetProtocol;
using System.Linq;
using System.Collections.Generic;
using Config;
using PureMVC.Patterns;

public class InvitePanel : MonoBehaviour
{

    public UIScrollView dragscrollview;
    public UIPanel DailyLoginGiftPanel;
    public GameObject SingleAwardObj;
    public UIButton btnSubmitInviteCode;
    public UIButton btnCopyText;

    public UIInput myInviteCode;
    public UIInput friendInviteCode;

    List<CommonItemSlot> mListSlot = new List<CommonItemSlot>();
	private List<InviteRewardDataInfo> inviteRewardDataInfoListFromServer;
	private InviteRewardResp inviteRewardResp;

	private List<SingleAward> singleAwardList = new List<SingleAward>();
	/// <summary>
	/// Position of the next row to place, used both as its pool slot and its vertical row, and
	/// reset to 0 by each rebuild.
	/// </summary>
	int index = 0;
	int num = 0;
	private FriendInviteConfigTbl friendInviteConfigTbl;

	// Use this for initialization
	void Start ()
	{
		Pool.GetComponent<UIEventListener>(btnSubmitInviteCode).onClick = OnClickBtnSubmitInviteCode;
		Pool.GetComponent<UIEventListener>(btnCopyText).onClick = OnClickCopyText;
	}

	public void UpdateAwardsPanel(){
		var inviteRewardResp = ManagerTemplate<SocialManager>.instance.inviteRewardResp;
		BuildDailyLoginGiftComponentList(inviteRewardResp);
	}

	public void UpdateInviteCodePanel(){
		var inviteInfoResp = ManagerTemplate<SocialManager>.instance.inviteCodeResp;
		if (inviteInfoResp != null) {
			myInviteCode.value = inviteInfoResp.invite_num;
			if (inviteInfoResp.friend_invite != null) {
				// A non-empty friend_invite means the player was already invited: the inviter's
				// name, or generic text when it is empty, replaces the input and submitting is
				// disabled.
				if (inviteInfoResp.friend_invite != string.Empty) {
					var name = "你已被";
					if (inviteInfoResp.friend_name == string.Empty) {
						name += "好友邀请";
					} else {
						name += "【"+ inviteInfoResp.friend_name +"】邀请";
					}
					friendInviteCode.value = name;
					btnSubmitInviteCode.isEnabled = false;
				} else if (PlayerManager.me.lv >= 50) {
					friendInviteCode.value = "你已超过50级，无法被邀请";
					btnSubmitInviteCode.isEnabled = false;
				}
			}
		}
	}

	FriendInviteData GetCfgData(int num){
		// Returns null when the table or its data is missing, or when no entry has this id;
		// otherwise the first matching entry.
		if (friendInviteConfigTbl == null || friendInviteConfigTbl.data == null) {
			return null;
		}
		return friendInviteConfigTbl.data.Find (e => {
			return e.id == num;
		});
	}

	void CreateItem(InviteRewardDataInfo inviteRewardDataInfo){
		var vEffectOffset = Vector3.zero;
		// Each row sits 180 units below the template, so index 2 is placed at the template
		// position minus (0, 360, 0).
		vEffectOffset.y = index * 180;

		GameObject selectEffectObj = null;
		SingleAward script = null;
		// Reuses the pooled row at this index if one exists; otherwise clones the template and
		// adds the clone to the pool.
		if (singleAwardList.Count <= index) {
			selectEffectObj = (GameObject)Object.Instantiate (SingleAwardObj.gameObject);
			script = selectEffectObj.GetComponent<SingleAward>();
			singleAwardList.Add(script);
		} else {
			selectEffectObj = singleAwardList[index].gameObject;
			script = singleAwardList[index];
		}
		selectEffectObj.SetActive(true);
		// The template's parent and scale are copied so the offset is applied in the template's
		// own local space.
		selectEffectObj.transform.parent = SingleAwardObj.gameObject.transform.parent;
		selectEffectObj.transform.localPosition = SingleAwardObj.gameObject.transform.localPosition - vEffectOffset;
		selectEffectObj.transform.localScale = SingleAwardObj.transform.localScale;
		// A null config, from an unknown reward id, leaves the row showing its earlier goods.
		script.setSingleAwardDeta (GetCfgData(inviteRewardDataInfo.id));
		script.SetState(inviteRewardDataInfo);
		
		index ++;
	}
	
	public void BuildDailyLoginGiftComponentList (InviteRewardResp resp)
    {
		index = 0;
		num = 0;
		friendInviteConfigTbl = ManagerTemplate<SocialManager>.instance.getFriendInviteConfigTbl;
		inviteRewardResp = resp;
		// Every pooled row is hidden first, so rows past the new list's length stay hidden after
		// the rebuild.
		foreach (var awardObj in singleAwardList) {
			awardObj.gameObject.SetActive(false);
        }
		// When the table or the response is null nothing is rebuilt and all rows stay hidden.
		if(friendInviteConfigTbl != null && resp != null){
			inviteRewardDataInfoListFromServer = new List<InviteRewardDataInfo>(resp.reward_list);
			// OrderBy is stable, so entries with equal status keep the server's order; lower
			// status values come first.
			var tempList = inviteRewardDataInfoListFromServer.OrderBy(s => s.status).ToList();
			StartCoroutine(CreateAwardList(tempList));
		}
	}

    IEnumerator CreateAwardList(List<InviteRewardDataInfo> tempList)
    {
        // Create the gift component game objects. 
        for (int k = 0; k < tempList.Count; k++)
        {
			CreateItem(tempList[k]);
            // Yields after each row so building a long list is spread over several frames.
            yield return 0;
        }
        yield return 0;
    }

	public void OnClickBtnSubmitInviteCode(GameObject go){
		if (string.IsNullOrEmpty(friendInviteCode.value)) {
			return;
		}
		long inviteId;
		// Non-numeric text shows an error tip; empty text has already returned without a tip.
		if (long.TryParse (friendInviteCode.value, out inviteId)) {
			var inviteSubmitReq = new InviteSubmitReq ();
			inviteSubmitReq.invite_id = inviteId;
			Facade.Instance.SendNotification (Social_NewCommand.NAME, inviteSubmitReq, "_SOCIAL_SUBMIT_INVITE_CODE");
		} else {
			TipsManager.ShowTip ("输入有误！");
		}
	}

	public void OnClickCopyText(GameObject go){
		// TextEditor is used for clipboard access: OnFocus selects the content and Copy places it
		// on the system clipboard.
		UnityEngine.TextEditor te = new UnityEngine.TextEditor();
		te.content = new GUIContent(myInviteCode.value);
		te.OnFocus();
		te.Copy();
		TipsManager.ShowTip(3852);
	}
}
