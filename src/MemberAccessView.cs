/*
 * Lets a guild member pick an action (appoint leader, vice leader or team leader, or remove) and
 * tick the members it applies to. Choosing an action stores its type and switches to confirm mode.
 * Confirm mode shows confirm, cancel and each row's checkbox, and hides the action buttons.
 * Confirm collects the ticked rows' ids and sends them with the type as APPOINT_PLAYER. The member
 * rows are rebuilt from the pool on every GET_MEMBER_LIST_COMP event.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;


public class MemberAccessView : MonoBehaviour
{
	public UIImageButton btnComfirm, btnCancel, btnAppointLeader, btnAppointViceLeader,btnQuitMember,btnAppointTeamLeader;
	/// <summary>
	/// Action chosen by the last action handler; OnClickComfirm casts it to byte for the payload.
	/// </summary>
	public MemberEditObj.editType sumbitType;
	public GameObject listParent;
	// Use this for initialization
	void Awake ()
	{
		EventManager.instance.AddEventListener (EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList);
	}
	void OnDestroy ()
	{
		EventManager.instance.RemoveEventListener (EventManager.instance, "GET_MEMBER_LIST_COMP", OnGetMemberList);
	}
	void OnEnable ()
	{
		showConfirm(false);
	}
	void OnGetMemberList (params object[] args)
	{		
		// Rows from the previous list are recycled to the pool before new ones are taken, so a
		// refresh does not add to the old rows.
		List<MemberInfo> memberInfoList = args [0] as List<MemberInfo>;
		MemberEditItem[] list = listParent.GetComponentsInChildren<MemberEditItem>();
		if (list.Length > 0) {
			for (int i = list.Length-1; i >= 0; i--) {
				var item = list [i];
				Pool.Recycle (item.gameObject);
			}
		}
		for (int i = 0; i< memberInfoList.Count; i++) {
			GameObject itemBT = Pool.Get ("UI/Prefab/Guild/MemberInfoEditItem", listParent.transform);
			// Rows are stacked 60 units apart downward, so row 2 sits at y = -120.
			itemBT.transform.localPosition = new Vector3 (itemBT.transform.localPosition.x, -60 * i, itemBT.transform.localPosition.z);
			itemBT.GetComponent<MemberEditItem>().SetData(memberInfoList[i]);
		}
	}
	public void OnClickAppointLeader ()
	{
		sumbitType = MemberEditObj.editType.appointLeader;
		showConfirm(true);
	}
	void showConfirm (bool isShow = true)
	{
		btnComfirm.active = isShow;
		btnCancel.active = isShow;

		btnAppointLeader.active = !isShow;
		btnAppointViceLeader.active = !isShow;
		btnQuitMember.active = !isShow;
		btnAppointTeamLeader.active = !isShow;

		MemberEditItem[] list = listParent.GetComponentsInChildren<MemberEditItem>();
		foreach (var memberItem in list) {
			memberItem.btnCheck.active = isShow;
		}
	}

	public void OnClickAppointViceLeader ()
	{
		sumbitType = MemberEditObj.editType.appointViceLeader;
		showConfirm(true);
	}
	public void OnClickAppointTeamLeader ()
	{
		sumbitType = MemberEditObj.editType.appointTeamLeader;
		showConfirm(true);
	}
	public void OnClickQuitMember ()
	{
		sumbitType = MemberEditObj.editType.quit;
		showConfirm(true);
	}
	public void OnClickComfirm ()
	{
		List<long> selectedIDList = GetCheckedItemList();
		// With nothing ticked, no notification is sent and the view stays in confirm mode.
		if (selectedIDList.Count > 0) {
			MemberEditObj submitData = new MemberEditObj();
			submitData.ids = selectedIDList;
			submitData.type = (byte)sumbitType;
			PureMVC.Patterns.Facade.Instance.SendNotification (GuildCommand.NAME, submitData, "APPOINT_PLAYER");
			showConfirm(false);
		}
	}
	public void OnClickCancel ()
	{
		showConfirm(false);
	}
	List<long> GetCheckedItemList ()
	{
		MemberEditItem[] list = listParent.GetComponentsInChildren<MemberEditItem>();
		List<long> idList = new List<long>();
		for (int i = 0; i < list.Length; i++) {
			var memberItem = list [i];
			if (memberItem.btnCheck.value) {
				idList.Add(memberItem.info.id);
			}
		}
		return idList;
	}
}
/// <summary>
/// Payload of APPOINT_PLAYER: the member ids and the action's editType value as a byte.
/// </summary>
public class MemberEditObj
{
	public enum editType:int		
	{
		none = 0,
		quit = 1,	//退会
		apply = 2,	//申请
		reject = 3,	//拒绝
		appointViceLeader = 4,		//任命副团长
		appointTeamLeader = 5,		//任命领队
		appointNormal = 6,			//任命普通成员
		appointLeader = 7,			//任命团长
	}	
	
	public List<long> ids;
	public byte type;
}
