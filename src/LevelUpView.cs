/*
 * Shows the cost of a guild level-up and submits it. On enable it reads the upgrade config and
 * colours the guild fund and item-count labels red or green by whether each cost is met. The
 * confirm click repeats both checks, and on the first shortfall it shows a tip and stops.
 * Otherwise it sends UPGRADE_GUILD and destroys the view.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;

public class LevelUpView : UIViewBase
{

	public UIButton BtnComfirm;
	public UILabel txtGuildCoin, txtGoodsCount;
	/// <summary>
	/// Set in OnEnable and read by OnClickConfirm, so confirm relies on the view having been
	/// enabled first.
	/// </summary>
	private Config.GuildUplv info;
	// Use this for initialization
	void Awake ()
	{
		Pool.GetComponent<UIEventListener> (BtnComfirm).onClick = new UIEventListener.VoidDelegate (OnClickConfirm);
	}
	void OnEnable ()
	{
		info = ManagerTemplate<GuildManager>.instance.GetGuildUpConfig ();
		txtGuildCoin.text = ManagerTemplate<GuildManager>.instance.guildInfo.cur_fund_value + "/" + info.upvlCost [0].value;
		txtGoodsCount.text = "玛雅号角 x " + info.upvlCost [1].value;

		if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount (207005) < info.upvlCost [1].value) {
			txtGoodsCount.color = Color.red;

		} else {
			txtGoodsCount.color = Color.green;
		}
		if (ManagerTemplate<GuildManager>.instance.guildInfo.cur_fund_value < info.upvlCost [0].value) {
			txtGuildCoin.color = Color.red;
		} else {
			txtGuildCoin.color = Color.green;
		}

	}
	void OnClickConfirm (GameObject go)
	{
		// check marya item
	
		if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount (207005) < info.upvlCost [1].value) {
			TipsManager.ShowTip (254);
			return;
				}
		
		// check Guild coin

		if (ManagerTemplate<GuildManager>.instance.guildInfo.cur_fund_value < info.upvlCost [0].value) {
			TipsManager.ShowTip (255);
			return;
						
				}
		Facade.Instance.SendNotification (GuildCommand.NAME, 0, "UPGRADE_GUILD");

		OnClickClose (null);
	}
	void OnClickClose (GameObject go)
	{
		Destroy (gameObject);
	}
}
