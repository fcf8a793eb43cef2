/*
 * Keeps a collapsible camp war info strip up to date by re-reading CampWarManager and TimeManager
 * every frame. The roll button flips IsHide, which picks the tween direction and the arrow's
 * facing. Update shows the countdown to the next stage and the current holder with their holding
 * time, and falls back to a placeholder when there is no holder.
 */
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class CampWarInfoView : Panel
{
    public UILabel remainTime;
    public UILabel belong;
    public UILabel ownTime;
    public UILabel ownTimeTitle;

    public UIPlayTween tweener;
    public UIButton btnRoll;
    private bool IsHide;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnRoll).onClick = OnClickRoll;
    }

    /// <summary>
    /// The first click hides the strip: it plays the tween forward and turns the button's tween
    /// target 180 degrees around Y. The next click plays backward and resets the angle.
    /// </summary>
    private void OnClickRoll(GameObject go)
    {
        if (!IsHide)
        {
            IsHide = true;
            tweener.Play(true);
            btnRoll.tweenTarget.transform.localEulerAngles = new Vector3(0,180,0);
        }
        else
        {
            IsHide = false;
            GetComponent<UIPlayTween>().Play(false);
            btnRoll.tweenTarget.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With no stage response yet, time stays at the current server time, so the countdown
        // below shows zero seconds.
        long time = ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        if (ManagerTemplate<CampWarManager>.instance.stageResp != null)
        {
            time = ManagerTemplate<CampWarManager>.instance.stageResp.next_time;
        }
        remainTime.text = GuildHallPanel.GetTimeStr(time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());


        // An empty holder name counts as a vacant seat. Its holding time is cleared and the
        // holding-time title is hidden.
        if (ManagerTemplate<CampWarManager>.instance.masterResp != null)
        {
            if (ManagerTemplate<CampWarManager>.instance.masterResp.name == string.Empty)
            {
                belong.text = "[虚席以待]";
                ownTime.text = string.Empty;
                ownTimeTitle.gameObject.SetActive(false);
            }
            else
            {
                belong.text = ManagerTemplate<CampWarManager>.instance.masterResp.name;
                ownTime.text = GuildHallPanel.GetTimeStr(ManagerTemplate<CampWarManager>.instance.masterResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());
                ownTimeTitle.gameObject.SetActive(true);
            }
        }
        else
        {
            // Only the name label is reset here. ownTime and its title keep whatever an earlier
            // frame set.
            belong.text = "[虚席以待]";
        }
    }
}
