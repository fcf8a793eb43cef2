/*
 * Shows the description strip for one operating activity. SetInfo copies the config's description
 * and button label and stores the target panel path and function id. It then formats the time
 * range through GetValidTime, which also decides whether the goto button and the coming-soon label
 * are visible. Clicking goto opens the stored panel through UIManager, with a CloseParam naming
 * the ExcitingAct service panel. SetInfo must run before any click, or the stored path and
 * function id are still null.
 */
using UnityEngine;
using Config;
using NetProtocol;
public class FestivalDescInfo : MonoBehaviour
{
    //开始时间与结束时间
    public UILabel txtTime;
    //奖励描述
    public UILabel txtDesc;
    //即将开始
    public UILabel txtTram;
    //前往
    public UIButton btnGoto;
    //当前所选面板
    private string curPanelPath;

    private string curFuncId;

    //所选页签ID
    private int funxid;
    //是否即将开始
    private bool isTram = false;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnGoto).onClick = OnClickedGoto;
    }

    void OnClickedGoto(GameObject go)
    {        
        //打开新的面板
        CloseParam closeParams = new CloseParam();
        closeParams.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
        closeParams.funEx = "8";
        // Opens the panel recorded by the last SetInfo call; closeParams carries the ExcitingAct
        // panel name and funEx "8" along with the request.
        ManagerTemplate<UIManager>.instance.ShowUIPanel(curPanelPath, true, curFuncId, 0, closeParams);
    }
    public void SetInfo(Config.OperateActivityData configData, int index)
    {
        funxid = index;
        txtDesc.text = configData.desc;
        btnGoto.SetButtonLabel(configData.specialDesc);
        curPanelPath = configData.buttonAddress.panel;
        // A panel address holding the literal text "null" in the config means there is no
        // destination, so the goto button is hidden; any other value shows it.
        if (curPanelPath == "null")
        {
            btnGoto.gameObject.SetActive(false);
        }
        else
        {
            btnGoto.gameObject.SetActive(true);
        }
        // Must follow the visibility choice above, because GetValidTime only narrows it: it keeps
        // the button hidden if it already is, and also hides it during the trailer window or after
        // close.
        txtTime.text = GetValidTime(configData);
        curFuncId = configData.buttonAddress.func;


    }
    private string GetValidTime(Config.OperateActivityData configData)
    {
        // Server time in whole seconds, compared directly with the config's trailerTime, openTime
        // and closeTime.
        int curTime = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        // isTram is reset on every call so a strip reused for another activity does not keep the
        // old state. Example: trailerTime 100, openTime 200, now 150 gives red text, a hidden goto
        // button and the coming-soon label; at now 250 the text stays green.
        isTram = false;
        string color = "[00ff00]";
        //开始时间大于当前时间，时间未开始---前往按钮隐藏，显示即将开始
        if (configData.openTime > curTime && curTime >= configData.trailerTime)
        {
            color = "[ff0000]";
            isTram = true;
        }
        btnGoto.gameObject.SetActive(btnGoto.gameObject.activeSelf && !isTram);
        txtTram.gameObject.SetActive(isTram);
       // Checked after the trailer test, so an ended activity turns grey, loses the goto button
       // and gets the ended suffix; the trailing [-] closes the NGUI colour tag.
       if(configData.closeTime < curTime)
       {
            color = "[7d7d7d]";
            btnGoto.gameObject.SetActive(false);
           return color + ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.openTime, "MM月dd HH:mm") + " - "
                     + ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.closeTime, "MM月dd HH:mm") + "(已结束)[-]";
       }
        return color + ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.openTime, "MM月dd HH:mm") + " - "
                      + ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.closeTime, "MM月dd HH:mm") + "[-]";
            
    }
}
