/*
 * One row of the notice member list. SetData shows the member's name, position, level,
 * contribution and online status, grey for status 0 and green otherwise. A click dispatches
 * SELECT_MEMBER with this row, which GuildMangerView uses to highlight it.
 */
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;

public class NoticeMemberInfoItem : MonoBehaviour
{

	public UILabel txtName, txtPosition, txtLV, txtContribution, txtState;
	public UISprite SelectSP;

	public MemberInfo info;
	public NoticeMemberInfoItem itemInfo;
	// Use this for initialization
	void Start ()
	{
		SelectSP.active = false;
		UIButton button = GetComponent<UIButton> ();
		Pool.GetComponent<UIEventListener> (button).onClick = new UIEventListener.VoidDelegate (OnClickButton);
		itemInfo = GetComponent<NoticeMemberInfoItem> ();
		// itemInfo is this same component, so info is read back from itself.
		info = itemInfo.info;
	}
	
	void OnClickButton (GameObject go)
	{
		EventManager.instance.DispatchEvent (EventManager.instance, "SELECT_MEMBER", itemInfo);
	}

	public void SetData (MemberInfo data)
	{
		info = data;
		txtName.text = info.name;
		txtPosition.text = OTManager.Get("guild_member_position" + info.position);
		txtLV.text = info.level.ToString ();
		txtContribution.text = info.donate.ToString ();
		txtState.text = OTManager.Get("onlineStatus" + info.status);
		txtState.color = info.status==0?Color.gray:Color.green;
	}
}
