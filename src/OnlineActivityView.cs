/*
 * Shows the online-time reward panel on top of the shared reward-list base class. After the base
 * class builds its slots, this class checks the activity manager. It either enables the claim
 * button right away or polls once a second until the reward becomes claimable.
 */
using NetProtocol;
using UnityEngine;

public class OnlineActivityView : TakeRewardActivityView
{
	public UILabel txtGetActivityHint;

	public UILabel txtLeftTime;

	public UIScrollView scrollView;

	public GameObject RewardList;

	protected override void _SubInit()
	{
		CheckOnlineRewardStatus();
	}

	protected override void _ClosePanel()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Activity/OnlineActivityPanel");
	}

	protected override void _GetReward()
	{
	}

	private void UpdateTime()
	{
		// While the reward is not claimable, the label shows OnlineRewardCount as a raw number,
		// not as a formatted time.
		if (!ManagerTemplate<ActivityManager>.instance.CanGetOnlineReward)
		{
			btnGetReward.isEnabled = false;
			txtLeftTime.text = ManagerTemplate<ActivityManager>.instance.OnlineRewardCount.ToString();
		}
		else
		{
			btnGetReward.isEnabled = true;
			txtLeftTime.text = string.Empty;
			txtGetActivityHint.gameObject.SetActive(true);
			CancelInvoke();
		}
	}

	/// <summary>
	/// Hides the whole reward list when there is no online activity data. The not-yet-claimable
	/// branch starts the one-second UpdateTime poll, and that poll stops itself with CancelInvoke
	/// once CanGetOnlineReward turns true.
	/// </summary>
	public void CheckOnlineRewardStatus()
	{
		if (ManagerTemplate<ActivityManager>.instance.OnlineActivityData != null)
		{
			RewardList.SetActive(true);
			if (ManagerTemplate<ActivityManager>.instance.CanGetOnlineReward)
			{
				btnGetReward.isEnabled = true;
				txtGetActivityHint.gameObject.SetActive(true);
				txtLeftTime.gameObject.SetActive(false);
			}
			else
			{
				btnGetReward.isEnabled = false;
				txtGetActivityHint.gameObject.SetActive(false);
				txtLeftTime.gameObject.SetActive(true);
				InvokeRepeating("UpdateTime", 0f, 1f);
			}
		}
		else
		{
			RewardList.SetActive(false);
		}
	}

	protected override void _Dispose()
	{
		// Stops any UpdateTime poll that is still scheduled, so it cannot fire after the panel is
		// disposed.
		CancelInvoke();
	}
}
