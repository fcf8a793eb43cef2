/*
 * Drives the wing panel: _FirstInit wires the buttons and the wing list's build-finished callback,
 * and most actions go out as facade notifications. _FunPanel stores the requested start page and
 * asks for a refresh; when the wing list finishes building, page "1" selects the non-VIP tab and
 * page "2" the VIP tab, each of which requests its own list.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using Config;
using PureMVC.Patterns;

public class WingNewPanel : Panel
{
    public WingList winglist;

    public UIButton btnNonVIPWing;

    public UIButton btnVIPWing;

    public UIToggle togNonVIP;
    public UIToggle togVIP;

    public RoleEquipView roleEquipView;

    public UITexture texShowWing;

    public GameObject originWing;

    public UIToggle togCancelList;

    public MoneyInfo moneyinfo;

    public UIButton btnClose;

    public UIButton btnCharge;

    public PropertyContainer totalProperty;

    public UILabel txtPower;

    public UIButton btnWare;

    string StartWingPage = string.Empty;

    public GameObject WingProperty;

    public PropertyContainer singleProperty;

    public UILabel txtShowName;

    public UIButton btnClosePorperty;

    public UISprite spPropertyBG;

    public WingData tempWingData;

    protected override void _FirstInit()
    {
        Pool.GetComponent<WingList>(winglist).OnBuildFinish = OnBuildWingListFinish;

        Pool.GetComponent<UIEventListener>(btnNonVIPWing).onClick = OnClickbtnNonVIPWing;

        Pool.GetComponent<UIEventListener>(btnVIPWing).onClick = OnClickbtnVIPWing;

        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;

        Pool.GetComponent<UIEventListener>(btnCharge).onClick = OnClickbtnCharge;

        Pool.GetComponent<UIEventListener>(btnWare).onClick = OnClickbtnWare;

        Pool.GetComponent<UIEventListener>(btnClosePorperty).onClick = OnClickbtnCloseProperty;
    }

    void OnClickbtnCloseProperty(GameObject go)
    {
        WingProperty.SetActive(false);
    }

    /// <summary>
    /// Passes this panel's path in CloseParam along with the recharge notification.
    /// </summary>
    void OnClickbtnCharge(GameObject go)
    {
        CloseParam param=new CloseParam();
        param.name="UI/Prefab/Wing/WingNewPanel";
        Facade.Instance.SendNotification("recharge_show_panel", param);
    }

    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Wing/WingNewPanel");
    }

    /// <summary>
    /// Each refresh updates the wing red point node with data 0 and the flag true.
    /// </summary>
    public override void _RefreshPanel()
    {
        RedPointEventData _redPointData = new RedPointEventData(RedPointEventData.FuncType.FET_WING, 0);
        ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode((int)_redPointData._FunctionType, _redPointData.nData, true);
    }

    void OnBuildWingListFinish(GameObject go)
    {
        DaltaVo.Log("------ OnBuildWingListFinish ------", string.Empty);
        // Any other page value, including the empty default, selects no tab.
        switch (StartWingPage)
        {
            case "1":
                togNonVIP.value = true;
                OnClickbtnNonVIPWing(null);
                break;
            case "2":
                togVIP.value = true;
                OnClickbtnVIPWing(null);
                break;
        }
    }

    void OnClickbtnNonVIPWing(GameObject go)
    {
        togCancelList.value = true;
        Facade.Instance.SendNotification("WING_UPDATE_NOVIP_WING_LIST");
    }

    void OnClickbtnVIPWing(GameObject go)
    {
        DaltaVo.Log("------ OnClickbtnVIPWing ------", string.Empty);
        togCancelList.value = true;
        Facade.Instance.SendNotification("WING_UPDATE_VIP_WING_LIST");
    }

    void OnClickbtnWare(GameObject go)
    {
        // Does nothing until tempWingData is set; otherwise it sends a dress request carrying the
        // wing's config id under the WING_NEW_REQ_WARE_WING type and hides the button.
        if (tempWingData!=null)
        {
            WingDressNewReq req = new WingDressNewReq();
            req.cfg_id = tempWingData.Cfg.id;
            Facade.Instance.SendNotification(WingCommand.NAME, req, "WING_NEW_REQ_WARE_WING");
            btnWare.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// StartWingPage is set before the refresh notification, whose list build reads it.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        StartWingPage = funType;
        Facade.Instance.SendNotification("WING_REF_NEW_PANEL");
    }
}
