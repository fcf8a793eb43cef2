/*
 * Shows a one-line status for a map chest activity in txtTitle. UpdateInfo clears the label and
 * stops the countdown on null. Status 1 shows how many kills remain. Any other status stores the
 * end time and box count, shifts the label left, and refreshes a countdown once per second through
 * InvokeRepeating until a null or status 1 update cancels it.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;
using Config;

public class ActivityMapChestInfoView : MonoBehaviour
{

    public UILabel txtTitle;

    /// <summary>
    /// Stored so the once-per-second refresh can rebuild the text without a new response.
    /// </summary>
    private int curEndTime=0;
    private int curBoxNum=0;

    private Vector3 originalTitlePos = Vector3.zero;


    void Start()
    {
        originalTitlePos = txtTitle.transform.localPosition;
        UpdateInfo(null);
    }


    public void UpdateInfo(MapContendChestInfoResp data)
    {
        if (data == null)
        {
            txtTitle.text = string.Empty;
            if (IsInvoking("updateTimeInfo"))
                CancelInvoke("updateTimeInfo");
            return;
        }


        // UpdateInfo may run before Start, so the position is captured here while it is still
        // unset; the check treats a real position of exactly zero as unset.
        if (originalTitlePos == Vector3.zero)
        {
            originalTitlePos = txtTitle.transform.localPosition;
        }

        if (data.status == 1)//显示做任务完成信息
        {
            // Shows the kills still needed; parm1 12 and parm2 20 displays 8.
            txtTitle.text = "再击杀[18c914]" + (data.parm2 - data.parm1) + "[-]只怪开启天降宝箱";
            txtTitle.transform.localPosition = originalTitlePos;
            if (IsInvoking("updateTimeInfo"))
                CancelInvoke("updateTimeInfo");

        }
        else//显示加倍时间信息
        {
            curEndTime = data.end_time;
            curBoxNum = data.parm1;
            // The countdown line is placed 10 units left of the saved position, and status 1 puts
            // it back there, so repeated updates never drift.
            txtTitle.transform.localPosition = originalTitlePos + (Vector3.left * 10);//调整位置
            updateTimeInfo();
            // The guard keeps a single repeating invoke; it first fires one second later, which is
            // why updateTimeInfo is also called directly just above.
            if (!IsInvoking("updateTimeInfo")) InvokeRepeating("updateTimeInfo", 1, 1);


        }
    }

    private void updateTimeInfo()
    {
        long timenow=ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        // Becomes negative once the end time passes; 60 seconds or less, including negative
        // values, turns the time red, and a box count of 0 or less is red too.
        long timeleft =curEndTime  - timenow;
        string colorbox= (curBoxNum <= 0 ? "[ff4444]" + curBoxNum + "[-]" : "[00ff00]" + curBoxNum + "[-]");
        string colortime = (timeleft <= 60 ? "[ff4444]" : "[00ff00]");
        txtTitle.text = "【4倍经验：" + colortime + ManagerTemplate<TimeManager>.instance.TimeFormatColonShort((int)timeleft) + "[-]】【宝箱数量：" + colorbox + "个】";
    }

}
