/*
 * Shows the offline experience recovery tab: stored experience, the gold and bound coin figures,
 * accumulated time as a bar and a label, and start and stop buttons for hanging. UpdateData
 * receives either a hang state response or an IdReward entry, tagged by UpdateType. OnEnable
 * replays both from NewActivityManager's cached responses. The three claim buttons send a reward
 * find back request with a style, and the gold and coin styles first compare the player's balance
 * with infoResp.
 */
using UnityEngine;
using System;
using PelriZo;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using NetProtocol;
using JaldeLio.Manager;
using Object = UnityEngine.Object;
using PrireLin.Managers;
using JaldeLio.Framework;
public class ExpFindView : UIViewBase, IViewDataUpdate
{
    //进度条  剩余经验 剩余金元 剩余礼金  离线时间
     public UISlider sliderExpBar;
     public UILabel txtExp;
     public UILabel txtGold;
     public UILabel txtCoin;
     public UILabel txtTime;

//按钮 
     public UIButton btn4;
     public UIButton btn2;
     public UIButton btn1;

     public UIButton btnStop;
     public UIButton btnStart;


     private PlayerStartHangResp resp;
     IdReward infoResp;

     public bool UpdateData(params object[] args)
     {

         // args[0] is an UpdateType and args[1] the matching response. Any other tag falls through
         // and only returns true.
         if ((int)args[0] == (int)UpdateType.State) //角色离线状态改变了
         {
             resp = args[1] as PlayerStartHangResp;
             // For is_hang 0 or 1 exactly one of start and stop is visible; any other value hides
             // both.
             btnStop.gameObject.SetActive(resp.is_hang == 1? true : false);
             btnStart.gameObject.SetActive(resp.is_hang == 0? true : false);
         }
         else if ((int)args[0] == (int)UpdateType.Update)//更新离线信息
         {
             infoResp = args[1] as IdReward;
             UpdateTime();
        

             txtGold.text = infoResp.gold.ToString();
             txtCoin.text = infoResp.coin.ToString();
             // Experience comes from the first entry of curs; a null or empty array shows 0 and an
             // empty bar.
             if (infoResp.curs != null && infoResp.curs.Length > 0)
             {
                 txtExp.text = infoResp.curs[0].num.ToString();
                 // times is doubled and divided by 86400, so 21600 gives 0.5 and 43200 fills the
                 // bar.
                 sliderExpBar.value = (float)(infoResp.times * 2) / (60 * 60 * 24);
             }
             else
             {
                 txtExp.text = "0";
                 sliderExpBar.value = 0;
             }
         }
        
         return true;
     }


     void UpdateTime()
     {
        txtTime.text =  TimeManager.TimeFormatFullShow(infoResp.times);
     }
     /// <summary>
     /// Re-formats the time label every frame once an IdReward has been received.
     /// </summary>
     void Update()
     {

         if (infoResp == null)
             return;

         UpdateTime();
     }

     void OnEnable()
     {
         PlayerFindBackInfoResp resp = ManagerTemplate<NewActivityManager>.instance.findBackInfoResp;
         if (resp != null)
         {
             foreach (IdReward ir in resp.id_reward)
             {
                 // Only the entry whose id is REWARD_BACK_PLAYING_EXP feeds this tab.
                 if (ir.id == (int)RewardBackType.REWARD_BACK_PLAYING_EXP)
                 {
                     UpdateData(UpdateType.Update, ir);
                 }
             }
         }

         if (ManagerTemplate<NewActivityManager>.instance.playerStartHangResp != null)
         {
             UpdateData(UpdateType.State, ManagerTemplate<NewActivityManager>.instance.playerStartHangResp);
         }

     }
	// Use this for initialization
	void Start () {

        Pool.GetComponent<UIEventListener>(btn1).onClick = OnClickBtn1;
        Pool.GetComponent<UIEventListener>(btn2).onClick = OnClickBtn2;
        Pool.GetComponent<UIEventListener>(btn4).onClick = OnClickBtn4;
        Pool.GetComponent<UIEventListener>(btnStop).onClick = OnClickBtnStop;
        Pool.GetComponent<UIEventListener>(btnStart).onClick = OnClickBtnStart;
	}

    void OnClickBtnStart(GameObject go)
    {
        PlayerStartHangReq req = new PlayerStartHangReq();
        req.is_hang = 1;

        ProtocolManager.instance.SendMessage((int)MessageID.MSG_PLAYER_START_HANG_REQ, req);

    }

    void OnClickBtnStop(GameObject go)
    {
        PlayerStartHangReq req = new PlayerStartHangReq();
        req.is_hang = 0;

        ProtocolManager.instance.SendMessage((int)MessageID.MSG_PLAYER_START_HANG_REQ, req);
    }

    void OnClickBtn4(GameObject go)
    {
        // The player's gold must be strictly above infoResp.gold. Otherwise a tip is shown and the
        // charge panel opens with a CloseParam naming DailyActivityPanel tab "2", the EXPFindBack
        // entry in DailyActivityView's order.
        if (PlayerManager.me.gold > infoResp.gold)
        {
            ReqFindExpBack((int)FindBackStyle.STYLE_GOLD);
        }
        else
        {
            TipsManager.ShowTip(232);
            CloseParam cp = new CloseParam();
            cp.name = "UI/Prefab/DailyActivity/DailyActivityPanel";
            cp.funEx = "2";
            JumpChargePanel.Show(cp);
        }
    }

    void OnClickBtn2(GameObject go)
    {
        // Bound coin must likewise be strictly above infoResp.coin.
        if (PlayerManager.me.bind_coin > infoResp.coin)
        {
            ReqFindExpBack((int)FindBackStyle.STYLE_COIN);
        }
        else
        {
            TipsManager.ShowTip(260);
        }
    }

    /// <summary>
    /// The experience-style claim has no balance check on the client.
    /// </summary>
    void OnClickBtn1(GameObject go)
    {
        ReqFindExpBack((int)FindBackStyle.STYLE_EXP);
    }

    private void ReqFindExpBack(int type)
    {
        PlayerRewardFindBackReq req = new PlayerRewardFindBackReq();
        req.id = (int)RewardBackType.REWARD_BACK_PLAYING_EXP;
        // The style value is narrowed to a byte for the request.
        req.type = (byte)type;
        ProtocolManager.instance.SendMessage((int)MessageID.MSG_REWORD_FIND_BACK_REQ, req);
    }

    public enum UpdateType
    {
        State,  Update
    }
}
