/*
 * Shows the guild notice in an input and sends edits back. The text is reloaded from GuildManager
 * on enable and on GET_GUILD_INFO_COMP, and the edit button is shown according to CanEditNotice.
 * The text is submitted on enter, on losing focus and on disable. lastNotice stops unchanged text
 * from being sent again.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;

public class NoticeView : MonoBehaviour
{
	public UIInput txtContent;
	public UIButton btnModifyNotice;
	private string lastNotice = string.Empty;
	// Use this for initialization
	void Start ()
	{
		Pool.GetComponent<UIEventListener> (btnModifyNotice).onClick = OnModifyNotice;
		Pool.GetComponent<UIEventListener> (txtContent).onSubmit = OnSubmitNotice;
		Pool.GetComponent<UIEventListener> (txtContent).onSelect = OnSubmitSelect;
		EventManager.instance.AddEventListener (EventManager.instance, "GET_GUILD_INFO_COMP", OnUpdateGuildInfo);
	}
	void OnModifyNotice (GameObject go)
	{
		// The edit button toggles focus; losing focus then submits through OnSubmitSelect.
		txtContent.isSelected = !(txtContent.isSelected);
	}
	void OnSubmitSelect (GameObject go, bool state)
	{
		if (!state) {
			OnClickConfirmNotice (null);
				}
	}
	
	void OnSubmitNotice (GameObject go)
	{
		OnClickConfirmNotice (null);
	}



	void OnUpdateGuildInfo (params object[] args)
	{
		ShowNotice ();
		InitView ();

	}
	
	void InitView ()
	{
		if (ManagerTemplate<GuildManager>.instance.memberInfo != null) {
			btnModifyNotice.gameObject.SetActive (ManagerTemplate<GuildManager>.instance.CanEditNotice ());
			// The input is enabled to match whether the edit button ended up active in the
			// hierarchy.
			txtContent.enabled = btnModifyNotice.gameObject.activeInHierarchy;
				}
	}
	
	void OnClickConfirmNotice (GameObject go)
	{
		if (txtContent.value == lastNotice) {
			return;
				}else
		{
			lastNotice = txtContent.value;
		}
		Facade.Instance.SendNotification (GuildCommand.NAME, txtContent.value, "EDIT_GUILD_NOTICE");
	}
	
	void ShowNotice ()
	{
		if (ManagerTemplate<GuildManager>.instance.guildInfo != null) {
			txtContent.value = ManagerTemplate<GuildManager>.instance.guildInfo.notice;
			// Storing the loaded text in lastNotice keeps the reload itself from being sent back
			// as an edit.
			lastNotice = ManagerTemplate<GuildManager>.instance.guildInfo.notice;
		}
	}
	void OnEnable ()
	{
		OnUpdateGuildInfo (null);
	}

    void OnDisable()
    {
        OnClickConfirmNotice(null);
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener (EventManager.instance, "GET_GUILD_INFO_COMP", OnUpdateGuildInfo);
    }
}
