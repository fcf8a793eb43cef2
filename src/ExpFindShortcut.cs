/*
 * Shortcut for reclaiming experience. It reads find-back record 5 from NewActivityManager, shows
 * its first amount and a ticking time, and on click opens the daily activity panel with argument
 * "2". The view stays visible only while playerStartHangResp.is_hang is 1 and that first amount
 * exceeds 1000.
 */
using NetProtocol;
using UnityEngine;

public class ExpFindShortcut : MonoBehaviour
{
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnGetExp).onClick = new UIEventListener.VoidDelegate(this.OnClickGetFindExp);
        this.UpdateData();
    }

    private void OnClickGetFindExp(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyActivity/DailyActivityPanel", true, "2", 0, null, 100);
    }

    public void UpdateData()
    {
        this.resp = ManagerTemplate<NewActivityManager>.instance.GetFindBackInfoById(5);
        if (this.resp != null)
        {
            this.lastTime = this.resp.times;
            this.UpdateTime(this.resp.times);
            this.txtExp.text = ((this.resp.curs == null || this.resp.curs.Length <= 0) ? "0" : this.resp.curs[0].num.ToString());
        }
        else
        {
            base.gameObject.SetActive(false);
        }
        // Decides visibility after the branch above, so the earlier SetActive(false) for a missing
        // record is overridden by this result.
        base.gameObject.SetActive(ManagerTemplate<NewActivityManager>.instance.playerStartHangResp.is_hang == 1 && this.resp != null && this.resp.curs != null && this.resp.curs.Length > 0 && this.resp.curs[0].num > 1000);
    }

    private void UpdateTime(int times = 0)
    {
        // Stops counting once lastTime passes 43200. Each tick writes the value back into
        // resp.times, so other readers of the record see the advanced count.
        if (this.lastTime > 43200)
        {
            return;
        }
        this.resp.times = this.lastTime;
        this.txtTime.text = TimeManager.TimeFormatFullShow(this.lastTime);
        this.lastTime++;
    }

    private void Update()
    {
        // Advances the counter on every 30th frame, so the rate of one step per tick depends on
        // the frame rate.
        if ((this.index += 1) % 30 == 0)
        {
            this.UpdateTime(0);
        }
    }

    public UILabel txtTime;

    public UILabel txtExp;

    public UIButton btnGetExp;

    private IdReward resp;

    private int lastTime;

    private int index;
}
