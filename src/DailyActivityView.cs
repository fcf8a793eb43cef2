/*
 * Builds the daily activity panel's tab bar: seven toggle buttons, each paired with a container
 * that loads its page prefab, shown one at a time through the toggles. btnList and viewList share
 * indexes with btnNameList and btnViewPathList. Other methods address tabs by fixed index (0
 * NewLoginAwardsPart, 1 OnlineAwards, 4 GrowUpPanel, 5 WiFiAwards), so reordering the arrays
 * changes what they act on. _FirstInit also hides the index 0 and index 4 tabs when nothing is
 * left to claim, binds red-point hints and asks each manager to refresh its shine state. _FunPanel
 * selects a tab by number.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using JaldeLio;
using NetProtocol;
using Game.UI;
using JaldeLio.Manager;

public class DailyActivityView : Panel
{
    public GameObject btnTmplet;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public GameObject cloneTmplet;//克隆物

    /// <summary>
    /// Labels and prefab paths are parallel arrays and must keep the same length and order, because
    /// entry i becomes tab i.
    /// </summary>
    private string[] btnNameList = new string[] { "每日福利", "在线奖励", "经验找回", "资源找回", "成长计划", "WiFi奖励", "更新公告" };
    private string[] btnViewPathList = new string[] { "UI/Prefab/DailyActivity/DailyAwards/NewLoginAwardsPart", "UI/Prefab/DailyActivity/DailyAwards/OnlineAwards_beat1", "UI/Prefab/DailyActivity/ExpFind/EXPFindBack", "UI/Prefab/DailyActivity/Resource/ResourceFind", "UI/Prefab/Activity/Page/GrowUpPanel", "UI/Prefab/DailyActivity/DailyAwards/WiFiAwards_beat1", "UI/Prefab/DailyActivity/Page6UpdateContentPanel" };
    private List<UIButton> btnList = new List<UIButton>();
    private List<GameObject> viewList = new List<GameObject> ();

    protected override void _FirstInit()
    {
        for (int i = 0; i < btnNameList.Length; i++)
        {
            GameObject go = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
            go.GetComponent<UIButton>().SetButtonLabel(btnNameList[i], true);
            btnList.Add(go.GetComponent<UIButton>());

            GameObject obj = NGUITools.AddChild (viewCon, cloneTmplet);
            obj.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
            // Registering the view in the button's UIToggledObjects shows the view while this
            // tab's toggle is on and hides it otherwise.
            go.GetComponent<UIToggledObjects>().activate.Add(obj);
			viewList.Add(obj);
            StartCoroutine(DelayCreate());
        }
        // The templates are hidden only after all clones are made, because cloning copies the
        // template's active state.
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive (false);

        hideDailyReward();
        hideGrowUp();

        btnGrid.Reposition();       

		// Red-point keys are bound to tabs 0 to 5; the last tab gets no hint.
		ManagerTemplate<RedPointManager>.instance.bindView("DD_DAILY_FULI",btnList[0].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("DD_ONLINE_REWARD",btnList[1].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("DD_EXP_FIND",btnList[2].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("DD_RES_FIND",btnList[3].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("DD_GROWP_PANLE",btnList[4].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("DD_WIFI",btnList[5].hint);

        UpdateAllShine();
    }
    

    private System.Collections.IEnumerator DelayCreate()
    {
        yield return new WaitForEndOfFrame();
    }

    private void UpdateAllShine()
    {
        LoginAwardManager.instance.UpdateShine_MRFL();
        ActivityManager.instance.UpdateShineFor_ZXJL();
        NewActivityManager.instance.UpdateShineFor_CZJH();
        NewActivityManager.instance.UpdateShineFor_RES_FIND();
        NewActivityManager.instance.UpdateShineFor_EXP_FIND();
        ActivityManager.instance.UpdateShineFor_WiFi();
    }


    public override void _FunPanel(string funType)
    {
        // funType is the tab index as text, so "2" selects the third tab, the EXPFindBack page.
        // Values not below the tab count are ignored, and text that is not a number makes
        // int.Parse throw.
        int index = int.Parse(funType);
        if (index < btnList.Count)
        {
            btnList[index].GetComponent<UIToggle>().value = true;
        }
        btnGrid.Reposition();

        UpdateAllShine();
    }

    private void HideCrossService(bool isHold)
    {
        // The guard makes sure tab 5 exists before it is touched.
        if (btnList.Count >= 6)
        {
            btnList[5].gameObject.SetActive(isHold);
            if (!isHold)
            {
                viewList[5].SetActive (false);
            }
        }
    }
    /// <summary>
    /// Shows tab 0 only while at least one login reward entry has a status other than 2. Returns
    /// true when the tab ends up hidden; a missing response or reward list also hides it.
    /// </summary>
    private bool hideDailyReward()
    {
        PlayerLoginRewardDataResp resp = LoginAwardManager.instance.responseData;
        if (resp == null)
        {
            setActiveOrUnActive(false, 0);
            return true;
        }
        if (resp.login_reward_data == null)
        {
            setActiveOrUnActive(false, 0);
            return true;
        }
        int count = 0;
        // The loop stops at the first entry whose status is not 2, so count is only ever 0 or 1.
        // For example, statuses 2, 2, 1 give 1 and keep the tab visible.
        foreach (PlayerLoginRewardDataInfo info in resp.login_reward_data)
        {
            if (info.status != 2)
            {
                count++;
                break;
            }
        }
        if (count != 0)
        {
            setActiveOrUnActive(true, 0);
            return false;
        }
        else
        {
            setActiveOrUnActive(false, 0);
            return true;
        }
    }

    /// <summary>
    /// Applies the same rule as hideDailyReward to tab 4, using the grow gift states. Null entries
    /// are skipped, so an array holding only nulls or status 2 hides the tab.
    /// </summary>
    private bool hideGrowUp()
    {
        GrowGiftState[] gardInfo = NewActivityManager.instance.growGiftInfoResp.state;
        int count = 0;
        for (int i = 0; i < gardInfo.Length; i++)
        {
            GrowGiftState info = gardInfo[i];
            if (info != null)
            {
                if (info.state != 2)
                {
                    count++;
                    break;
                }
            }
        }
        if (count != 0)
        {
           
            setActiveOrUnActive(true, 4);
            return false;
        }
        else
        {
            
            setActiveOrUnActive(false, 4);
            return true;
        }
    }

    /// <summary>
    /// Keeps a tab's button and view in step, so a hidden tab cannot leave its page showing.
    /// </summary>
    private void setActiveOrUnActive(bool active, int index)
    {
        btnList[index].gameObject.SetActive(active);
        viewList[index].SetActive(active);
    }
    /// <summary>
    /// When the GrowUpPanel tab has just been hidden, the selection moves to tab 5 so the panel is
    /// not left on a page whose button is gone.
    /// </summary>
    public void GrowUpHide()
    {
        
        if (hideGrowUp())
        {
            btnList[5].GetComponent<UIToggle>().value = true;
            btnGrid.Reposition();
            StartCoroutine(DelayCreate());
        }
    }

    /// <summary>
    /// Follows the same pattern for tab 0, moving the selection to tab 1.
    /// </summary>
    public void dailyHide()
    {
        if (hideDailyReward())
        {
            btnList[1].GetComponent<UIToggle>().value = true;
            btnGrid.Reposition();
            StartCoroutine(DelayCreate());
        }
    }

}
