/*
 * Handles the mount training buttons. sendTheResp supplies the current mount response and today's
 * upgrade count, which indexes the cost tables. ClickToUp sends one training step as type 0:
 * UpdateRide picks what to pay with and sets mCanUp and isMeti, and a remaining-times check
 * follows. OnceClickToUp sends type 1: it looks for a qualifying item and totals the gold needed
 * to fill the remaining progress. Both handlers route a player who is out of upgrade times to a
 * tip or the VIP panel. BtRefreshCD and OnDisable re-enable both buttons through Refreshbt.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using ProtoBuf;
using System;
using PureMVC.Patterns;



public class NewRidePratice : MonoBehaviour
{
    /// <summary>
    /// Holds the result of the last UpdateRide call: true when a means of payment was found.
    /// </summary>
    private bool mCanUp = false;

    NetProtocol.MountGetResp info;

    public UILabel normal_Label;

    public ClonePrefab nCloneBuy;

    public UIButton btClickup;
    public UIButton btOnceclickup;

    /// <summary>
    /// Set to true by UpdateRide only when it chooses an upCond item.
    /// </summary>
    private bool isMeti;
    /// <summary>
    /// Used as the index into bindGoldPerTime and goldPerTime, so it must stay within both tables.
    /// </summary>
    private int TodayUpTimes;

    public List<PropertyUnit> normal_propertyUnitList = new List<PropertyUnit>();
    public List<PropertyUnit> propertyUnitList = new List<PropertyUnit>();


    void Start()
    {
        Pool.GetComponent<UIEventListener>(btClickup).onClick = ClickToUp;
        Pool.GetComponent<UIEventListener>(btOnceclickup).onClick = OnceClickToUp;
    }



    private void BtRefreshCD()
    {
        // Invoke looks the method up by its name string, so renaming Refreshbt would quietly stop
        // the buttons from being re-enabled.
        Invoke("Refreshbt", 0.3f);
    }

    private void Refreshbt()
    {
        btClickup.isEnabled = true;
        btOnceclickup.isEnabled = true;
    }

    void OnDisable()
    {
        Refreshbt();
    }




    public void ClickToUp(GameObject go)
    {
        if (info == null)
        {
            return;
        }

        NetProtocol.MountPracticeReq re = new NetProtocol.MountPracticeReq();


        Config.Mountcfg cfg = ManagerTemplate<MountManager>.instance.GetMountCfg(info.cfg_id);

        
        
       

        // A fully maxed mount has star equal to starsPerId, point 0 and no next config. In that
        // case the click does nothing.
        if (info.star == cfg.starsPerId && info.point == 0 && cfg.nextId == 0)
        {
            return;
        }

        re.type = 0;

        // UpdateRide has to run before the times check below, because that check reads the isMeti
        // value it sets.
        UpdateRide(re, cfg);


        // When no item qualifies and no upgrade times remain, players at VIP 10 or above, except
        // 98, get a tip. Everyone else is sent to the VIP panel, which returns to MountPanel.
        if (isMeti == false && ManagerTemplate<MountManager>.instance.MountUpTimes <= 0)
        {

            if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
            {
                
                

                TipsManager.ShowTip(1161);
            }
            else
            {

                CloseParam panel = new CloseParam();
                panel.name = "UI/Prefab/Mount/MountPanel";
                JumpVIPPanel.Show("提升VIP等级可以增加坐骑升级次数", panel);
            }
            return;
        }
        

       
        // mCanUp is false when UpdateRide found no way to pay; UpdateRide has already shown the
        // charge panel in that case.
        if (mCanUp)
        {
            Facade.Instance.SendNotification(NewRideCommand.NAME, re, NewRideNotes.MOUNT_PRACTICE);
        }



    }




    public void OnceClickToUp(GameObject go)
    {
        if (info == null)
        {
            return;
        }

        NetProtocol.MountPracticeReq re = new NetProtocol.MountPracticeReq();

        Config.Mountcfg cfg = ManagerTemplate<MountManager>.instance.GetMountCfg(info.cfg_id);


        if (info.star == cfg.starsPerId && info.point == 0 && cfg.nextId == 0)
        {
            return;
        }

        // This local variable hides the field, so the field keeps the value from the last
        // UpdateRide call.
        bool isMeti = false;
        int count = 0;
        // The first upCond entry whose owned count reaches its num is used. For example, with
        // entries A needing 5 and B needing 2, holding 3 of A and 4 of B selects B.
        for (int i = 0; i < cfg.upCond.Count; i++)
        {

            count = cfg.upCond[i].num ;
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= count)
            {
                re.item = cfg.upCond[i].goodsId;
                isMeti = true;
                break;
            }
        }


        if (isMeti == false && ManagerTemplate<MountManager>.instance.MountUpTimes <= 0)
        {

            if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
            {



                TipsManager.ShowTip(1161);
            }
            else
            {

                CloseParam panel = new CloseParam();
                panel.name = "UI/Prefab/Mount/MountPanel";
                JumpVIPPanel.Show("提升VIP等级可以增加坐骑升级次数", panel);
            }
            return;
        }


        // This is the number of gold steps needed to fill the bar. For example, progress 100,
        // cur_progress 35 and goldProgress 20 give 65/20 = 3.25, which rounds up to 4.
        int maxTimes = (int)(Math.Ceiling(((float)(cfg.progress - info.cur_progress) / cfg.goldProgress)));

        int Number = 0;
        int todayMountUpTimes = TodayUpTimes;
        // Per-step costs are summed starting from today's index, and the last entry repeats once
        // the index runs past the end. For example, goldPerTime [0,10,20], TodayUpTimes 1 and 4
        // steps give 10+20+20+20 = 70.
        for (int i = 0; i < maxTimes; i++)
        {
            Number += cfg.goldPerTime[todayMountUpTimes];
            todayMountUpTimes++;
            if (todayMountUpTimes > cfg.goldPerTime.Count - 1)
            {
                todayMountUpTimes = (short)(cfg.goldPerTime.Count - 1);
            }

        }

        // A zero total replaces the request with a new one, which drops any item chosen above.
        if (Number == 0)
        {

            re = new NetProtocol.MountPracticeReq();
        }

        // The request is sent when the gold balance covers the total or a qualifying item was
        // found. Otherwise a tip and the charge panel are shown.
        if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("gold") >= Number || isMeti)
        {
            re.type = 1;
            Facade.Instance.SendNotification(NewRideCommand.NAME, re, NewRideNotes.MOUNT_PRACTICE);
        }
        else
        {
            TipsManager.ShowTip(232);
            CloseParam panel = new CloseParam();
            panel.name = "UI/Prefab/Mount/MountPanel";
            JumpChargePanel.Show( panel);


            return;
        }

        



    }

    



    /// <summary>
    /// 坐骑修炼升级
    /// </summary>
    private void UpdateRide(NetProtocol.MountPracticeReq re,Config.Mountcfg cfg)
    {
        isMeti = false;
       
        // Both tables are indexed by today's upgrade count, so TodayUpTimes must be a valid index
        // in each.
        int bindGoldnumber = cfg.bindGoldPerTime[TodayUpTimes];
        int goldnumber = cfg.goldPerTime[TodayUpTimes];


        // The checks run in a fixed order: zero bind-gold cost, zero gold cost, an owned upCond
        // item, then enough bind gold, then enough gold. The first match sets the item and sets
        // mCanUp to true.
        if (bindGoldnumber == 0)
        {
            re.item = 299993;
            mCanUp = true;
            return;
        }

        if (goldnumber == 0)
        {
            re.item = 299992;
            mCanUp = true;
            return;

        }
        int count = 0;
        for (int i = 0; i < cfg.upCond.Count; i++)
        {

            count = cfg.upCond[i].num ;
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= count)
            {
                re.item = cfg.upCond[i].goodsId;
                isMeti = true;
                mCanUp = true;
                return;
            }
        }

        if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("bind_gold") >= bindGoldnumber)
        {
            re.item = 299993;
            mCanUp = true;
            return;
        }

        if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("gold") >= goldnumber)
        {
            re.item = 299992;
            mCanUp = true;
            return;

        }

        // When no check matches, mCanUp is cleared and the player sees a tip and the charge panel,
        // which returns to MountPanel.
        TipsManager.ShowTip("很遗憾，你的绑定元宝不足");
        mCanUp = false;

        CloseParam panel = new CloseParam();
        panel.name = "UI/Prefab/Mount/MountPanel";
        JumpChargePanel.Show(panel);
    }

    private void ShowTiShi()
    {
       
            // The cloned dialog is set up with buy and close handlers. CloseRide hides the clone
            // again.
            TiShiView _ts = this.nCloneBuy.instance as TiShiView;
            _ts.setEvent(this.BuyRide, this.CloseRide);
            _ts.setBtName("购 买", "关 闭");
            _ts.setDec("坐骑所需[ff0000]坐骑丹进阶丹[-]不足通过商城\n可以快速获取");
            this.nCloneBuy.SetActive(true);
        
    }

    

    private void BuyRide(GameObject obj)
    {
    }

    private void CloseRide(GameObject obj)
    {
        this.nCloneBuy.SetActive(false);
    }


    /// <summary>
    /// This must be called before either button is pressed, because both handlers return early
    /// while info is null.
    /// </summary>
    public void sendTheResp(NetProtocol.MountGetResp rep,int times)
    {
        this.info = rep;

        this.TodayUpTimes = times;
    }
}
