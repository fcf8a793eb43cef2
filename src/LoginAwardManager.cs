/*
 * Keeps the daily login reward state sent by the server and turns it into red-point values. OnInit
 * loads the reward config table and registers OnGetServerGiftDataDone for the login-reward
 * protocol, and OnDispose removes that listener. A successful reply replaces responseData and
 * currentLoginDay. It then refreshes the daily activity panel if that panel is open, and sets
 * LOGIN_REWARD and DD_DAILY_FULI from the entries whose status is 1. The other readers of
 * responseData see nothing until the first successful reply has arrived.
 */
using System;
using System.Collections.Generic;
using  Config;
using PrireLin.Managers;
using PrireLin.Utils;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 登录奖励管理器
/// </summary>
public class LoginAwardManager : ManagerTemplate<LoginAwardManager>
{
    private LoginRewardConfigTbl loginRewardTbl; //配置表数据
    public PlayerLoginRewardDataResp responseData;   //服务端返回礼包数据
    public int currentLoginDay;
    protected Dictionary<long, GameObject> npcViewDict = new Dictionary<long, GameObject>();
    public LoginAwardManager()
    {
    }


    //初始
    protected override void OnInit()
    {
        loginRewardTbl = DataManager.instance.GetData<LoginRewardConfigTbl>(ResConfig.TPL_DAILY_LOGIN_GIFT_UP);
        //协议
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_RoleGetLoginRewardReq, OnGetServerGiftDataDone);//获取数据
    }
    protected override void OnDispose() //释放监听
    {
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_RoleGetLoginRewardReq, OnGetServerGiftDataDone);

    }
    /// <summary>
    /// 登录奖励配置表
    /// </summary>
    public LoginRewardConfigTbl getLoginRewardTbl {
        get {
            return loginRewardTbl;
        }
    }
    /// <summary>
    /// 返回当前登录天数数据
    /// </summary>
    /// <returns></returns>
    public int getCurrentLoginDay
    {
        get {
            return currentLoginDay;
        }
    }

    /// <summary>
    /// 每日领取奖励后消息返回接口
    /// </summary>
    /// <returns></returns>
    private void OnGetServerGiftDataDone(params System.Object[] args)
    {
        // args[0] is the result code and args[1] the response body. On any other code, responseData
        // and currentLoginDay keep their previous values.
        int result = (int)args[0];
        if (result == (int)ErrorCode.SUCCESS)
        {
            responseData = args[1] as PlayerLoginRewardDataResp;
            // currentLoginDay copies current_day, so getCurrentLoginDay can be read without
            // touching responseData, which stays null before any reply.
            currentLoginDay = responseData.current_day;
            DailyActivityView dailyActivityView = (DailyActivityView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/DailyActivity/DailyActivityPanel");
            // getPanel can return nothing when the panel isn't open, so the part update and
            // dailyHide run only for an open panel.
            if (dailyActivityView)
            {
                dailyActivityView.UpdatePart<LoginAwardView>();
                dailyActivityView.dailyHide();
            }

            //红点
            checkActivityRedPoint(responseData);
            UpdateShine_MRFL();
        }
    }

    /// <summary>
    /// Sets DD_DAILY_FULI to 0 or 1, never a larger count, because the loop stops at the first
    /// entry with status 1. While responseData is null it does nothing, so the red point keeps
    /// whatever value it had before.
    /// </summary>
    public void UpdateShine_MRFL() {
        if (responseData != null)
        {
            int updateShineValue = 0;
            for (int i = 0; i < responseData.login_reward_data.Length; i++)
            {
                if (responseData.login_reward_data[i].status == 1)
                {
                    updateShineValue++;
                    break;
                }
            }
            ManagerTemplate<RedPointManager>.instance.updateRedPoint("DD_DAILY_FULI", updateShineValue);
        }
    }

    /// <summary>
    /// 根据可领取奖励数量更新红点
    /// </summary>
    /// <returns></returns>
    private void checkActivityRedPoint(PlayerLoginRewardDataResp resp)
    {
        // Counts every entry with status 1, with no early exit. For example, statuses 1, 2, 1 give
        // LOGIN_REWARD a value of 2.
        int redPoint = 0;
        foreach (PlayerLoginRewardDataInfo info in resp.login_reward_data)
        {
            if (info.status == 1)
            {
                redPoint += 1;
            }
        }
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("LOGIN_REWARD", redPoint);
    }

    //根据ID判断是否可以领取(在线礼包)
    public bool CanGetOnlineRewardByID(int id) {
        // Matches on the day field. Call only after a successful response, because responseData is
        // read without a null check.
        PlayerLoginRewardDataInfo[] responseDataArr = responseData.login_reward_data;
        for (int i=0;i<responseDataArr.Length;i++) {
            if (responseDataArr[i].status == 1 && responseDataArr[i].day== id) {
                return true;
            }
        }
        return false;
    }
}
