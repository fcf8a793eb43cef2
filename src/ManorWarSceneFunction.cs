/*
 * Shows the manor war countdown and the leave-map button in the war scene. While the object is
 * enabled, it listens for GET_GUILD_MANOR_STAGE_COMP. Stage 3 shows the countdown and ticks it
 * every second, and any other stage stops the ticks and hides it. Leaving goes through a confirm
 * panel, and its OK button sends DUNGEONS_BOSSHOME_LEAVE.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

public class ManorWarSceneFunction : MonoBehaviour 
{
    public UIButton btnQuitMap;
    public UILabel TxtCountDown;
    public GameObject CountDownObj; 

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnQuitMap).onClick = OnClickbtnQuitMap;
    }

    void OnStageChanged(params object[] args)
    {
        UpdateStageInfo();
    }

    void OnEnable()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", OnStageChanged);
        UpdateStageInfo();
    }

    void OnDisable()
    {
        // Stops any running countdown ticks so nothing updates the label while the object is
        // disabled.
        CancelInvoke();
        // The stage listener is added again in OnEnable, so stage events reach it after the object
        // is disabled and enabled again.
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", OnStageChanged);
    }

    void UpdateStageInfo()
    {
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 3)
        {
            CountDownObj.SetActive(true);
            // The first tick runs after 1 second and then repeats every second until cancelled
            // here or in UpdateRemainTime.
            InvokeRepeating("UpdateRemainTime", 1.0f, 1.0f);
        }
        else
        {
            CancelInvoke();
            CountDownObj.SetActive(false);            
        }
    }

    void UpdateRemainTime()
    {
        var stageInfo = ManagerTemplate<GuildManager>.instance.manorStageInfo;
        // Seconds left until the stage time, measured against the server clock; for example, a
        // stage time 90 seconds ahead gives 90.
        long passSec = stageInfo.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();

        if (passSec > 0)
        {
            TxtCountDown.text = "[00ff00]" + TimeManager.RemainTimeToFormat(passSec) + "[-]" + "[f9d5a1]" + OTManager.Get("CAMPWAR_HEADER") + "[-]";
        }
        else
        {
            // Once the time runs out, the ticks stop and the label keeps its last text.
            CancelInvoke();
        }
    }

    void OnClickbtnQuitMap(GameObject go)
    {
        GameObject confirm_panel = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Common/ComfirmPanel");
        ComfirmPanel tempConfirm = confirm_panel.GetComponent<ComfirmPanel>();
        tempConfirm._FunPanel("你要离开领地战吗？");
        // Cancel only closes the confirm panel; OK leaves without closing it here.
        tempConfirm.OnCancelClicked = OnClickCancel;
        tempConfirm.OnComfirmClicked = OnClickOK;
    }

    private void OnClickCancel()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Common/ComfirmPanel");
    }

    private void OnClickOK()
    {
        Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BOSSHOME_LEAVE");
    }
}
