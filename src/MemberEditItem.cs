/*
 * Fills one row of the member edit list from a MemberInfo and keeps that record in info, whose id
 * MemberAccessView reads for ticked rows.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class MemberEditItem : MonoBehaviour {

	public UIToggle btnCheck;
	public UILabel txtName,txtLV,txtPosition,txtContribute,txtCareer;

	public MemberInfo info;
	// Use this for initialization
	void Start () {
	}
	
	internal void SetData (MemberInfo memberInfo)
	{
		info = memberInfo;
		txtName.text = memberInfo.name;
		txtLV.text = memberInfo.level.ToString ();

		txtPosition.text = OTManager.instance.GetOT("guild_member_position"+memberInfo.position);
		txtContribute.text = memberInfo.donate.ToString ();
		txtCareer.text = memberInfo.career.ToString ();
		// The checkbox starts hidden; showConfirm reveals it.
		btnCheck.active = false;

	}
}
