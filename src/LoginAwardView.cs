//每日奖励
using NetProtocol;
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;
using Config;

public class LoginAwardView :UIViewBase,IViewDataUpdate {

    public UIScrollView dragscrollview;
    public UIGrid gridView;
    public UIButton btnLeft;
    public UIButton btnRight;
    public UILabel loginAwardsIsEmpty;
    public UIPanel DailyLoginGiftPanel;
    /// <summary>
    /// Copy of the response entries, built fresh on each rebuild and handed to the coroutine.
    /// </summary>
    List<PlayerLoginRewardDataInfo> initList;
    PlayerLoginRewardDataResp stateData;
	/// <summary>
	/// index counts only the entries actually shown, so reused widgets are filled in order; day is
	/// the 1-based position in the response and the key into the config table.
	/// </summary>
	int index = 0;//创建item时的下标
	int day = 0;
	/// <summary>
	/// Counts entries with status 2, which CreateItem skips.
	/// </summary>
	int alreadyGetCount = 0;
	//创建物体需要的参数
	public GameObject OneDayLoginObj;
	//每日奖励配置表
	public LoginRewardConfigTbl loginRewardTbl;

    List<CommonItemSlot> mListSlot = new List<CommonItemSlot>();

    public List<OneDayLoginAward> oneDayLoginAwardList = new List<OneDayLoginAward>(); 

    /// <summary>
    /// Start builds the first time; after that OnEnable rebuilds on every re-enable.
    /// </summary>
    bool IsFirst = true;
    /// <summary>
    /// Rebuilds the list from the manager's current response and always returns true.
    /// </summary>
    public bool UpdateData(params object[] args)
    {
        UpdatePanel();
        return true;
    }

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnLeft).onClick = OnClickScrollLeft;
        Pool.GetComponent<UIEventListener>(btnRight).onClick = OnClickScrollRight;
        // The table must be set before the first UpdatePanel; while it is null,
        // BuildDailyLoginGiftComponentList hides the widgets and builds nothing.
        loginRewardTbl = LoginAwardManager.instance.getLoginRewardTbl;
        UpdatePanel();
        IsFirst = false;
    }

    void OnEnable()
    {
        // Skips the first enable, because Start runs after it and does the initial build.
        if (IsFirst == false)
        {
            IsFirst = false;
            UpdatePanel();
        }
    }

    public void OnClickScrollLeft(GameObject go)
    {
        dragscrollview.Scroll(-1.8f);
    }

    public void OnClickScrollRight(GameObject go)
    {
        dragscrollview.Scroll(1.8f);
    }

    public void UpdatePanel()
    {
        PlayerLoginRewardDataResp resp = LoginAwardManager.instance.responseData;
        BuildDailyLoginGiftComponentList(resp);
    }
    //按个创建领取物品
    private void CreateItem(PlayerLoginRewardDataInfo playerLoginRewardDataInfo)
	{
        
		// Entries with status 2 are counted and skipped, so index advances only for shown entries;
		// for example, with statuses 2, 1, 0, day 2 fills widget 0.
		if (playerLoginRewardDataInfo.status == 2)//已经领取的不在创建
		{
			alreadyGetCount += 1;
			return;
		}
		
		Vector3 pos = Vector3.zero;
		pos.x = index * 130;
		GameObject newObj = null;
        OneDayLoginAward newComp = null;
        // New widgets are cloned from OneDayLoginObj under its parent only when the pool is short;
        // otherwise the widget at index is reused.
        if (oneDayLoginAwardList.Count <= index)
        {
            newObj = NGUITools.AddChild(OneDayLoginObj.gameObject.transform.parent.gameObject, OneDayLoginObj.gameObject);
            newComp = newObj.GetComponent<OneDayLoginAward>();
            oneDayLoginAwardList.Add(newComp);
        }
        else
        { 
            newObj = oneDayLoginAwardList[index].gameObject;
            newComp = oneDayLoginAwardList[index];
        }
        

        newObj.SetActive(true);

		//物品格子
		newComp.setOneDayLoginPanelDeta(GetCfgData(day));
		//是否已经领取
		if (day <= stateData.login_reward_data.Length)
		{
			// day comes from the loop over this same response, so this check holds here.
			newComp.SetState(playerLoginRewardDataInfo);
		}

		if (gridView != null)
		{
			gridView.Reposition();
		}
		
		index ++;
	}

    //从配置中或者item
	private LoginRewardData GetCfgData(int day)
	{
        if (loginRewardTbl == null || loginRewardTbl.data == null)
		{
			return null;
		}
		// Returns the config row whose id equals the 1-based day, or null if there is none.
		return loginRewardTbl.data.Find((e) => { return e.id == day; });
	}

    //请求到数据
	public void BuildDailyLoginGiftComponentList(PlayerLoginRewardDataResp resp)
	{
        index = 0;
        day = 0;
        stateData = resp;
        alreadyGetCount = 0;

        for (int i = 0; i < oneDayLoginAwardList.Count; i++)
        {
            // Hides every pooled widget first, so widgets that this build does not reach stay
            // hidden.
            oneDayLoginAwardList[i].gameObject.SetActive(false);
        }

		if (loginRewardTbl != null && resp != null)
		{
			initList = new List<PlayerLoginRewardDataInfo>(resp.login_reward_data);
            // Stops a build still running from an earlier call before starting a new one, because
            // both would share index and day.
            StopAllCoroutines();
            StartCoroutine(CreateAwardList(initList));
	 	}
	}

    /// <summary>
    /// 等待1帧再排序，为了解决会出现重叠的问题，可能是unity的拾取问题
    /// </summary>
    /// <param name="initList"></param>
    /// <returns></returns>
    private IEnumerator CreateAwardList(List<PlayerLoginRewardDataInfo> initList)
    {
        
        for (int i = 0; i < initList.Count; i++)
        {
            day = i + 1;
            CreateItem(initList[i]);
        
        // Creates one item per frame.
        yield return null;

        }
        yield return null;
        // Waits one more frame before resetting the scroll position, so the grid has settled.
        dragscrollview.ResetPosition();
    }



}
