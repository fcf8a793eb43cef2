/*
 * Builds the festival activity panel from NewActivityManager's operate activity table. It creates
 * one toggle tab and one content clone for each activity whose trailerTime has passed and whose
 * disappearTime has not. Each content clone gets its activity data and address panel path and is
 * linked to its tab through UIToggledObjects. Switching tabs finds the activity by the tab's name,
 * which holds its id, and shows or hides the shared FestivalDescInfo. On each enable, ForLoard
 * rechecks the time window to show, hide or create tabs and to darken those not yet open.
 * UpdateShine sets hint status on the fourth and fifth tabs.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using Config;
public class FestivalViewPanel : UIViewBase
{
    //Toggle页签
    public GameObject btnTmplet;
    public UIGrid btnGrid;
    //面板内容
    public GameObject viewCon;
    public GameObject cloneTmplet;

    //关闭按钮
    public UIButton btnClose;
    public FestivalDescInfo descInfoView;
    /// <summary>
    /// btnList and viewList grow in the order tabs are created; the index found in OnToggleChanged
    /// is a position in btnList.
    /// </summary>
    private List<UIButton> btnList = new List<UIButton>();
    private List<GameObject> viewList = new List<GameObject>();

    /// <summary>
    /// OnEnable runs before Start, so on the first enable there are no tabs yet; Start calls
    /// UpdateShine itself once they exist.
    /// </summary>
    private bool isFirst = true;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickedClose;
        // Without a loaded table the panel stays empty, though the close button is already wired.
        if (ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl == null)
        {
            return;
        }
        List<OperateActivityData> configDataList = ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl.data;
        int curTime = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();

        for (int i = 0; i < configDataList.Count; i++)
        {
            // Window example: with trailerTime 100 and disappearTime 500, a tab is created at
            // times 100 to 499 but not at 500.
            if (configDataList[i].trailerTime <= curTime && configDataList[i].disappearTime > curTime)
            {
                CreatePageView(configDataList[i]);
            }

        }     
        // The templates are hidden only after cloning, so each clone is copied from an active
        // object and starts active.
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);
        btnGrid.Reposition();
        // ForLoard runs right after the build at the same time, so it finds the new tabs by name
        // and mainly applies the darkening check.
        ForLoard();
        UpdateShine();
    }

    UIButton CreatePageView(OperateActivityData operateActivityData)
    {
        GameObject go = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
        go.GetComponent<UIButton>().SetButtonLabel(operateActivityData.name);
        btnList.Add(go.GetComponent<UIButton>());
        // The tab's GameObject name is the activity id as text. OnToggleChanged and ForLoard find
        // activities and tabs through it, so it must stay unique and parse as an int.
        go.name = operateActivityData.id.ToString();

        GameObject view = NGUITools.AddChild(viewCon, cloneTmplet);
        view.GetComponent<ClonePrefab>().SetDataEx(operateActivityData);
        view.GetComponent<ClonePrefab>().nTypePath = operateActivityData.address.panel;
        // NGUI's UIToggledObjects activates this view while the tab's toggle is on, so each tab
        // shows only its own content.
        go.GetComponent<UIToggledObjects>().activate.Add(view);
        // Every tab shares one handler, which works out for itself which tab is on.
        EventDelegate.Add(go.GetComponent<UIToggle>().onChange, OnToggleChanged);
        viewList.Add(view);
        return go.GetComponent<UIButton>();
    }
    /// <summary>
    /// onChange can fire for the toggle turning off as well as the one turning on, so the handler
    /// scans btnList for the first toggle whose value is true instead of trusting the caller; index
    /// is that tab's position.
    /// </summary>
    void OnToggleChanged()
    {
        if ((btnList == null) || (btnList.Count == 0))
        {
            return;
        }
        UIButton btnToggled = new UIButton();
        int index = 0;
        for (int i = 0; i < btnList.Count; i++)
        {
            if (btnList[i].GetComponent<UIToggle>().value)
            {
                btnToggled = btnList[i];
                index = i;
                break;
            }
        }
        if (btnToggled == null)
        {
            return;
        }
        List<OperateActivityData> list = ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl.data;
        // int.Parse turns the tab name back into the activity id; a name that is not a number
        // throws.
        OperateActivityData data = list.Find(e => e.id == int.Parse(btnToggled.name));
        // The description strip is filled only when isShowDesc is 1 and is hidden for any other
        // value.
        if (data != null && data.isShowDesc == 1)
        {
            descInfoView.SetInfo(data, index);
        }
        descInfoView.gameObject.SetActive(data.isShowDesc == 1);
    }
    /// <summary>
    /// 查找节日的持续时间
    /// </summary>
    /// <param name="configData"></param>
    /// <returns></returns>
    private string GetValidTime(Config.OperateActivityData configData)
    {
        // Formats openTime to disappearTime, not closeTime, with the same month-day hour-minute
        // pattern that FestivalDescInfo uses.
        return ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.openTime, "MM月dd HH:mm") + " - "
                      + ManagerTemplate<TimeManager>.instance.GetDateByFormat(configData.disappearTime, "MM月dd HH:mm");
    }

    /// <summary>
    /// 充值达人
    /// </summary>
    public void UpdateShine()
    {
        // Sets status 1 when the manager reports a new recharge hint and 2 otherwise. Tab
        // positions follow creation order, so the fourth tab is whichever activity came fourth in
        // the filtered table.
        if (btnList.Count > 3)
        {
            if (ManagerTemplate<NewActivityManager>.instance.isHaveNewRechargeRed())
            {
                btnList[3].hint.status = 1;
            }
            else
            {
                btnList[3].hint.status = 2;
            }
        }
        // The same rule applies to the fifth tab, driven by isHaveNewCostRed; with too few tabs,
        // either check is skipped.
        if (btnList.Count > 4)
        {
            if (ManagerTemplate<NewActivityManager>.instance.isHaveNewCostRed())
            {
                btnList[4].hint.status = 1;
            }
            else
            {
                btnList[4].hint.status = 2;
            }
        }
    }
    void ForLoard()
    {
        // There is nothing to update before Start has built tabs, which is the situation on the
        // first OnEnable.
        if ((btnList == null) || (btnList.Count == 0))
        {
            return;
        }
        if (ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl == null)
        {
            return;
        }
        List<OperateActivityData> configDataList = ManagerTemplate<NewActivityManager>.instance.operateActivityConfigTbl.data;
        int curTime = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();

        for (int i = 0; i < configDataList.Count; i++)
        {

            // Finds the tab by the id text set in CreatePageView; null means this activity has no
            // tab yet.
            UIButton viewCloneGo = btnList.Find(e => e.name == configDataList[i].id + "");

            //在开始结束时间之间
            if (configDataList[i].trailerTime <= curTime && configDataList[i].disappearTime > curTime)
            {
                bool Enable = true;
                // Inside the window but before openTime, the tab is shown with its BlackSprite
                // child on. Example: trailerTime 100, openTime 200 and now 150 give a darkened
                // tab; from 200 the overlay is off.
                if (curTime < configDataList[i].openTime)
                {
                    Enable = false;
                }
                if (viewCloneGo != null)
                {
                    viewCloneGo.gameObject.SetActive(true);
                }
                else
                {
                    // Activities that enter their window after Start get a new tab and content
                    // clone here.
                    viewCloneGo = CreatePageView(configDataList[i]);
                    viewCloneGo.gameObject.SetActive(true);
                }


                // Looks for a child named BlackSprite; a tab without one simply skips the overlay.
                Transform black = viewCloneGo.gameObject.transform.FindChild("BlackSprite");
                if (black != null)
                {
                    black.gameObject.SetActive(!Enable);
                }
            }
            else
            {
                if (viewCloneGo != null)
                {
                    // Tabs whose window has passed are hidden, not destroyed, so btnList keeps its
                    // order and indices.
                    viewCloneGo.gameObject.SetActive(false);
                }
            }
        }
        // Re-lays out the grid after tabs were shown, hidden or added.
        btnGrid.Reposition();
    }
    void OnEnable()
    {
        ForLoard();
        if (isFirst)
        {
            isFirst = false;
            return;
        }
        UpdateShine();
    }
    void OnClickedClose(GameObject go)
    {
        // Closes this panel by its prefab path.
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Festival/FestivalPanel");
    }
}
