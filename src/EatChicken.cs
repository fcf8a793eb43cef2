/*
 * Enables the meal button only inside two daily time windows and only when enough time has passed
 * since the last meal; otherwise it shows the window text. eat sends the reward notification and
 * disables the button right away.
 */
using UnityEngine;
using Config;
using PureMVC.Patterns;
using NetProtocol;

public class EatChicken : Panel
{
    public UIButton nEat;
    public UILabel nLab;
    private int jj;
    private string[] buf = { "12:00-14:00", "18:00-20:00" };
    protected override void _Init()
    {
        InitBt();
    }
    public void InitBt()
    {
        int hour = 0;
        int min = 0;
        int sec = 0;
        ManagerTemplate<TimeManager>.instance.GetTimeFormat(out hour, out min, out sec);
        int sumSec = hour * 3600 + min * 60 + sec;
        int sec1 = 12 * 3600;
        int sec2 = 14 * 3600;
        int sec3 = 18 * 3600;
        int sec4 = 20 * 3600;
        bool isEnable = false;
        nLab.text = string.Empty;
        // The windows are exclusive: seconds since midnight must lie strictly inside 12:00-14:00
        // or 18:00-20:00, and more than 7260 seconds must have passed since the stored timestamp.
        if ((sumSec > sec1 && sumSec < sec2) || (sumSec > sec3 && sumSec < sec4))
        {
            if (ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - ManagerTemplate<RewardManager>.instance.nChickenInfo.timestamp > 3600 * 2 + 60)
                isEnable = true;
        }
        jj = 0;
        // Between 12:00 and 18:00 the evening window text is chosen, otherwise the noon one; e.g.
        // 15:00 gives 54000 seconds and index 1.
        if (sumSec > sec1 && sumSec < sec3)
            jj = 1;
        if (!isEnable)
            nLab.text = buf[jj];
        nEat.isEnabled = isEnable;
    }
    public void ClosePlane()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Reward/EatChickenPanel");
    }
    public void eat()
    {
        Facade.Instance.SendNotification(RewardCommand.NAME, null, "REWARD_EATFOOD");

        nEat.isEnabled = false;
        nLab.text = buf[jj];
    }
}
