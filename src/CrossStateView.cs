/*
 * Shows a collection progress bar that fills as the finish time approaches. StartCountTime reads
 * the total from the current stone NPC's collect config, resets the bar and starts UpdateTime.
 * UpdateTime polls every frame until the finish time has passed, and StopCountTime stops it early.
 * If the panel is disposed before the finish time, a collect-cancel request is sent.
 */
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using System.Collections;
using System.IO.Compression;
using PureMVC.Patterns;

public class CrossStateView : Panel {

    public UILabel TxtTime;
    public UISlider SliderTime;
    private long FinishTime;
    /// <summary>
    /// Total used for the label and bar; it stays 5 until StartCountTime replaces it.
    /// </summary>
    private int nTimeNum = 5;

	void Start () {
	}

    private IEnumerator UpdateTime() {
        while (true)
        {
            if (FinishTime > ManagerTemplate<TimeManager>.instance.CurServerTimeSec())
            {
                // Remaining seconds are capped at nTimeNum. For example, with nTimeNum 5 and 3
                // seconds left, the label reads 2:00/5:00 and the bar value is 0.4.
                var lastTime = Mathf.Min(FinishTime - ManagerTemplate<TimeManager>.instance.CurServerTimeSec(), nTimeNum);
                TxtTime.text = (nTimeNum - lastTime).ToString() + ":00/" +nTimeNum.ToString() +":00";
                SliderTime.value = 1 - lastTime * 1.0f/ nTimeNum * 1.0f;
            }
            else
            {
                TxtTime.text = nTimeNum.ToString() +":00/" + nTimeNum.ToString() +":00";
                SliderTime.value = 1;
                // Draws the full bar once and then stops this coroutine along with any others on
                // the panel.
                StopAllCoroutines();
            }
            yield return 0;
        }
    }

    public void StartCountTime(long finishTime)
    {
        nTimeNum = ManagerTemplate<CrossServiceBattleManager>.instance.mCurStoneNpc.getCollect().time;
        FinishTime = finishTime;
        SliderTime.value = 0.0f;
        TxtTime.text = "00:00/"+nTimeNum.ToString()+":00";
        StartCoroutine(UpdateTime());
    }
    public void StopCountTime()
    {
       StopAllCoroutines();
    }

    protected override void _Dispose()
    {
        // A finish time still in the future means collection was interrupted, so message 12902
        // cancels it.
        if(FinishTime > ManagerTemplate<TimeManager>.instance.CurServerTimeSec())
        {
            NetProtocol.MapCollectCancelReq req = new NetProtocol.MapCollectCancelReq();
            PrireLin.Managers.ProtocolManager.instance.SendMessage(12902,req);
        }
    }
}
