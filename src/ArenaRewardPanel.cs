/*
 * Popup listing arena rank rewards. Both buttons close it by its prefab path.
 */
using UnityEngine;

using PrireLin.Managers;
using PureMVC.Patterns;

public class ArenaRewardPanel : Panel
{
	public UIButton btnClose;
	public UIButton btnConfirm;
	public ArenaRewardList rewardlist;
	
	protected override void _FirstInit ()
	{
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
		Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnClose;
		// The list is filled from ArenaManager.ArenaRewardCfgList only once CommonStorage reports
		// that its slots are built.
		Pool.GetComponent<CommonStorage>(rewardlist).OnBuildFinish = OnListBuildFinish;
	}

	void OnClickbtnClose(GameObject go){
		UIManager.instance.CloseUIPanel("UI/Prefab/Arena/ArenaRewardPanel");
	}
	
	/// <summary>
	/// Refreshing only sends ARENA_REF_REWARD_PANEL, leaving the work to whatever handles that
	/// notification.
	/// </summary>
	public override void _RefreshPanel (){
		Facade.Instance.SendNotification(ArenaNotes.ARENA_REF_REWARD_PANEL);
	}

	void OnListBuildFinish(GameObject go){
		rewardlist.Fill(ArenaManager.instance.ArenaRewardCfgList);
	}

}
