/*
 * Shows one boss row in the boss search list, with name, level, description and a countdown label,
 * and passes clicks to the owning BossSearchView. The view calls setInfo when it builds the rows
 * and updateInfo when boss data arrives. Both force an immediate label refresh, and after that
 * Update recomputes the countdown every 32 frames.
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

public class BossSearchBtn : MonoBehaviour {
    public BossSearchView nSbp;
    public UILabel nBossName; 
    public UILabel nBossLv;
    public UILabel nTime;
    public UILabel nPosDec;
    public BossSearchData nBossSearchData;
    public GameObject mMask;
    long bossKillTime;
    long timeStamp;
    
    private int index;

    public void updateInfo()
    {
        int bst = 0;
        if (ManagerTemplate<DungeonManager>.instance.isKillBoss(nBossSearchData.sceneId, nBossSearchData.bossType, out bst))
        {
            timeStamp = bst;
        }
        else
        {
            nTime.text = "[00ff00]未击杀";
        }
        // Setting index above 30 makes the Update call below redraw at once instead of waiting for
        // the throttle.
        index = 100;
        Update();
    }

    void Update()
    {
        // The throttle lets index count from 0 to 30 without redrawing, so the label is recomputed
        // once every 32 frames. timeStamp is in server seconds: with timeStamp 1000 and server
        // time 940, 60 seconds are shown.
        if (index++ > 30)
        {
            index = 0;
            long leftTime = timeStamp - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            if (leftTime > 0)
            {
                nTime.text = TimeManager.RemainTimeToFormat(leftTime);
            }
            else
            {
                nTime.text = "[00ff00]未击杀";
            }
        }
    }

    public void setInfo(BossSearchData bsd, int key)
    {
        nBossSearchData = bsd;
        nBossName.text = bsd.bossName;
        nBossLv.text = bsd.bossLeve;
        nPosDec.text = bsd.bossDec;
        // The mask is active only on rows with an even key.
        mMask.gameObject.SetActive(key % 2 == 0);
        index = 100;
        Update();
    }

    public void OnClick()
    {
        nSbp.ClickSeachBt(this);
    }
}
