/*
 * Tips dialog whose confirm and large close buttons both send SHOW_TIPS_PANEL, which the mediator
 * handles by closing the open tips dialog.
 */
using UnityEngine;

using PureMVC.Patterns;

public class MythTips : Panel {
	public UIButton confirmButton;

	public UIButton bigCloseButton;
	protected override void _Init ()
	{
		Pool.GetComponent<UIEventListener>(confirmButton).onClick = delegate {
			Close();
		};

		Pool.GetComponent<UIEventListener>(bigCloseButton).onClick = delegate {
			Close();
		};
	}

	private void Close()
	{
		Facade.Instance.SendNotification (MythNotes.SHOW_TIPS_PANEL);
	}
}
