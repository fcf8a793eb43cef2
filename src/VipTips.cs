/*
 * Popup telling the player their VIP level rose. Cancel hides it; details sends SHOW_PANEL and
 * hides it.
 */
using UnityEngine;
using PureMVC.Patterns;

public class VipTips : Panel {
	public ClonePrefab cp;
	TiShiView tishiView { get { return cp.GetObject<TiShiView> (false); } }

	protected override void _Init ()
	{
		// The buttons are wired once in _Init; Show only reactivates the clone.
		tishiView.setEvent (delegate(GameObject e) {
			cp.SetActive(false);
				
		}, delegate(GameObject e) {
			Facade.Instance.SendNotification(VipNotes.SHOW_PANEL);
			cp.SetActive(false);
        });
		tishiView.setBtName ("取消", "查看详情");
		tishiView.setDec ("你的VIP等级提升了,快去看看有什么新特权吧!");
		cp.SetActive (true);
	}

	internal void Show ()
	{
		cp.SetActive (true);
	}
}
