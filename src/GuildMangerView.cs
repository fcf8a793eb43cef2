/*
 * Keeps a single guild member row highlighted and shows its details: each SELECT_MEMBER event
 * clears the last row's select sprite, lights the new one and fills the member-info panel.
 */
using UnityEngine;
using PrireLin.Managers;

public class GuildMangerView : MonoBehaviour
{
	public MemberInfoGroup memberInfo;
	private NoticeMemberInfoItem lastSelectedItem;

	// Use this for initialization
	void Start ()
	{
		EventManager.instance.AddEventListener (EventManager.instance, "SELECT_MEMBER", ShowPlayerInfo);
	}
	void OnDestroy ()
	{
		EventManager.instance.RemoveEventListener (EventManager.instance, "SELECT_MEMBER", ShowPlayerInfo);
	}
	public void ShowPlayerInfo (params object[] args)
	{
		NoticeMemberInfoItem item = args [0] as NoticeMemberInfoItem;
		// Clicking the row that is already selected does nothing, so the panel is not refilled.
		if (lastSelectedItem == item) {
			return;
		}
		if (lastSelectedItem != null) {
			lastSelectedItem.SelectSP.active = false;
		}
		item.SelectSP.active = true;
		lastSelectedItem = item;
		memberInfo.gameObject.SetActive(true);
		memberInfo.UpdatePlayerInfo (item);
	}
}
