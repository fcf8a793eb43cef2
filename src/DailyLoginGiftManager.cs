/*
 * Loads the daily login reward table at init and listens for protocol 13108. When a response with
 * args[0] of 0 arrives, it caches the payload and its current_day, then redraws the login gift
 * panel if getPanel returns one.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;
using System.Collections.Generic;




public class DailyLoginGiftManager : ManagerTemplate<DailyLoginGiftManager> {

    LoginRewardConfigTbl loginRewardTbl;

    public PlayerLoginRewardDataResp responseData;

    public int currentLoginDay;

    protected  Dictionary<long, GameObject> npcViewDict = new Dictionary<long, GameObject>();

    protected override void OnInit()
    {
        loginRewardTbl = DataManager.instance.GetData<LoginRewardConfigTbl>(ResConfig.TPL_DAILY_LOGIN_GIFT_UP);

        ProtocolManager.instance.AddProtocolListener(13108, OnGetServerGiftDataDone);
    }

    protected override void OnDispose() {
        ProtocolManager.instance.RemoveProtocolListener(13108, OnGetServerGiftDataDone);
    }

	public LoginRewardConfigTbl getLoginRewardTbl {
        get { return loginRewardTbl; } 
    }

    public int getCurrentLoginDay
    {
        get { return currentLoginDay; }
    }

    void OnGetServerGiftDataDone(params object[] args) {

        if ((int)args[0] == 0)
        {
            responseData = args[1] as PlayerLoginRewardDataResp;

            // getCurrentLoginDay reads this copy, so it stays 0 until the first accepted response.
            currentLoginDay = responseData.current_day;

            DailyLoginGiftView obj = (DailyLoginGiftView)UIManager.instance.getPanel("UI/Prefab/DailyLoginGift/DailyLoginGiftPanel");
            // The implicit bool test on the view skips the refresh when no panel is returned.
            if (obj)
            {

                obj.UpdatePanel();
            }
        }

    }

}
