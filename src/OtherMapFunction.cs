/*
 * Shows a camp war banner that refreshes once a second in a coroutine started by Start. Missing
 * stage data or stage 0 hides the banner. Stage 1 shows the time left until the stage's next_time.
 * Otherwise, a master record with id above zero and time still ahead shows that name and the time
 * left; any other case hides it. Clicking the button calls CampWarManager.GoToFlag.
 */
using UnityEngine;
using System.Collections;
using PrireLin.Managers;

public class OtherMapFunction : MonoBehaviour
{
    public UIButton btnOtherMap;
    public GameObject plane;
    public UILabel txtLabel;
    #region
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnOtherMap).onClick = OnClickbtnOtherMap;
        StartCoroutine(Loop());

    }

    IEnumerator Loop()
    {
        while(true)
        {
            long remain = 0;
            if (ManagerTemplate<CampWarManager>.instance.stageResp == null || ManagerTemplate<CampWarManager>.instance.stageResp.stage == 0)
            {
                plane.SetActive(false);
            }
            else if (ManagerTemplate<CampWarManager>.instance.stageResp != null && ManagerTemplate<CampWarManager>.instance.stageResp.stage == 1)
            {
                plane.SetActive(true);
                remain = GetStageRemain();
                // The bracketed hex codes are NGUI colour markup, and "[-]" ends each colour.
                txtLabel.text = "[00ff00]" + GuildHallPanel.GetTimeStr(remain, false) + "[-][f9d5a1]" + OTManager.Get("CAMPWAR_HEADER") + "[-]";
            }
            else if (ManagerTemplate<CampWarManager>.instance.masterResp != null && ManagerTemplate<CampWarManager>.instance.masterResp.id > 0)
            {
                remain = GetWinRemain();
                // Once the master's time has passed, remain is zero or negative and the banner is
                // hidden.
                if(remain > 0)
                {
                    plane.SetActive(true);
                    txtLabel.text = "[00ff00]" + ManagerTemplate<CampWarManager>.instance.masterResp.name + "将在[-][ff0000]" + GuildHallPanel.GetTimeStr(remain, false) + "[-][00ff00]后夺得沙城[-]";
                }
                else
                {
                    plane.SetActive(false);
                }
            }
            else
            {
                plane.SetActive(false);
            }

            yield return new WaitForSeconds(1);
        }
    }

    long GetWinRemain()
    {
        // Seconds left against the current server time; for example, time 5000 with server time
        // 4700 gives 300.
        return ManagerTemplate<CampWarManager>.instance.masterResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
    }

    long GetStageRemain()
    {
        return ManagerTemplate<CampWarManager>.instance.stageResp.next_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
    }

    void OnClickbtnOtherMap(GameObject go)
    {
        ManagerTemplate<CampWarManager>.instance.GoToFlag();
    }

    #endregion
}
