/*
 * Shows one guild entry and, when clicked, dispatches SELECT_GUILD_BT carrying itself. SetData
 * fills the name, leader name and combat power and sets the status label from ty; SetDataEx sets
 * only the name.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class MemberInfoBT : MonoBehaviour {

	public UILabel txtName,txtPlayerName,txtFight,txtSta;
	public GuildInfo infoGuild;
	// Use this for initialization
	void Start () {
		UIButton button = GetComponent<UIButton> ();
		Pool.GetComponent<UIEventListener> (button).onClick = new UIEventListener.VoidDelegate (OnClickButton);
	}
	
	void OnClickButton (GameObject go)
	{
		EventManager.instance.DispatchEvent (EventManager.instance, "SELECT_GUILD_BT", GetComponent<MemberInfoBT>());
	}
	internal void SetData (GuildInfo info,int ty)
	{
		infoGuild = info;
		txtName.text = info.name;
		txtPlayerName.text = info.master_name;
		txtFight.text = info.combat.ToString ();
		// A ty of 1 or 2 picks a fixed status text and 0 clears it; any other value leaves the
		// label as it was.
		if (ty == 1) {
						txtSta.text = "结盟";
				} else if (ty == 2) {
						txtSta.text = "敌对";
		} else if (ty == 0) {
			txtSta.text = string.Empty;
		}
	}
	internal void SetDataEx(GuildInfo info)
	{
		this.infoGuild = info;
		txtName.text = info.name;
	}
}
