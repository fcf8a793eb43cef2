/*
 * Root of the Wakan window, holding the talk and upgrade sub-panels. On init, a player with wakan
 * level 0 gets a tip, the content is hidden and the window closes itself. Otherwise it loads
 * WakanManager data for the current level, starts both controllers and shows the talk panel first.
 * The sub-panels call the FlushPannelInfo methods after switching to each other.
 */
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Patterns;
using System.Collections;
/// <summary>
/// 仅创建面板对象，初始化，不对任何数据进行关联操作，数据处理，由逻辑去处理
/// </summary>
public class WakanView : Panel{
	public GameObject mainPanel;
	public GameObject panel_talk;
	public GameObject panel_upgrade;

	PanelCon_talk scri_PanelCon_talk;
	PanelCon_upgrade scri_PanelCon_upgrade;

	IEnumerator CloseMyPlane()
	{
		// Yields once, so the close happens on a later frame, after _Init has returned.
		yield return 0;
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wakan/WakanPanel");
	}
	protected override void _Init ()
	{
		if (PlayerManager.me.wakan_level > 0) {
			WakanManager.instance.GetWakanDataByWakanLV(PlayerManager.me.wakan_level);		
		} else {
			mainPanel.gameObject.SetActive(false);
			TipsManager.ShowTip("灵力暂未开启");
			StartCoroutine(CloseMyPlane());
			return;
		}
		mainPanel.gameObject.SetActive (true);
		mainPanel.Init ();

		scri_PanelCon_talk = panel_talk.GetComponent<PanelCon_talk>();
		scri_PanelCon_upgrade = panel_upgrade.GetComponent<PanelCon_upgrade>();

		// Both controllers draw from WakanManager, so they start only after the data is loaded
		// above. The upgrade controller's SelfStart also subscribes to the upgrade result.
		scri_PanelCon_talk.SelfStart();
		scri_PanelCon_upgrade.SelfStart();

		panel_talk.SetActive(true);
		panel_upgrade.SetActive(false);
	}


	#region
	public void FlushPannelInfo_talk()
	{
		scri_PanelCon_talk.FlushCurPanelShowInfos();
	}
	public void FlushPannelInfo_upgrade()
	{
		scri_PanelCon_upgrade.FlushCurPanelShowInfos();
	}
	#endregion

	#region button res
	public void OnClosePanel()
	{
        Facade.Instance.SendNotification(WakanNotes.WAKAN_SHOW_PANEL);
	}

	#endregion

	protected override void _Opened ()
	{
		mainPanel.Init ();
	}

}
