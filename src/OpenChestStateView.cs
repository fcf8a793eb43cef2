/*
 * Drives a 20-second chest-opening progress bar toward a deadline given in server time.
 * StartCountTime resets the display and then polls UpdateTime every 0.1 s until the deadline
 * passes. If the view is disposed before then, it asks the chest manager to cancel the opening.
 */
using NetProtocol;
using UnityEngine;

public class OpenChestStateView : Panel
{
	public UILabel TxtTime;

	public UISlider SliderTime;

	private long FinishTime;

	private void Start()
	{
	}

	private void UpdateTime()
	{
		if (FinishTime > ManagerTemplate<TimeManager>.instance.CurServerTimeSec())
		{
			// remainSec is capped at 20, so a deadline further away keeps the bar at zero. For
			// example, 5 s left gives a slider value of 1 - 5/20 = 0.75.
			float remainSec = Mathf.Min(FinishTime - ManagerTemplate<TimeManager>.instance.CurServerTimeSec(), 20);
			TxtTime.text = (20f - remainSec).ToString() + ":00/20:00";
			SliderTime.value = 1f - remainSec * 1f / 20f * 1f;
		}
		else
		{
			TxtTime.text = "20:00/20:00";
			SliderTime.value = 1f;
			CancelInvoke();
		}
	}

	public void StartCountTime(long finishTime)
	{
		FinishTime = finishTime;
		SliderTime.value = 0f;
		TxtTime.text = "00:00/20:00";
		InvokeRepeating("UpdateTime", 0.1f, 0.1f);
	}

	public void StopCountTime()
	{
		CancelInvoke();
	}

	protected override void _Dispose()
	{
		if (FinishTime > ManagerTemplate<TimeManager>.instance.CurServerTimeSec())
		{
			ManagerTemplate<MapChestManager>.instance.CancelOpenChest();
		}
	}
}
