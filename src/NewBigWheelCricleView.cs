/*
 * Drives the prize wheel. A click checks the currency cost, sends a start request and disables the
 * button; the server's punch-card response names the winning cell, which is looked up in the cell
 * info from SetInfo. The Wheeling coroutine then spins the pointer at a constant speed and
 * decelerates so it stops over that cell, and a delayed DelayTime re-enables the controls, flies
 * the prize icon to the backpack and re-requests panel info. The angle math treats the wheel as
 * twelve 30-degree cells, and SetSpr indexes Items up to 11.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;

public class NewBigWheelCricleView : MonoBehaviour {

    public UIButton nStartBt;
    public UIButton nClosePanelBt;
    public UIButton nRefreshBt;

    public GrayItem nRefreshMoney;

    public GrayItem nMoneyGray;

    public GameObject nPoint;

    public GameObject nSp_1;
    public GameObject nSp_2;
    public GameObject nSp_3;

    public GameObject nTweenPos;

    public GameObject nEffectCricle;
    public GameObject nEffectPoint;

    public GameObject[] nEffectPointSumRefresh;
   /// <summary>
   /// Wheel cells in order; a 1-based cell number n from the server maps to Items[n - 1].
   /// </summary>
   public List<NewBigWheelItem> Items=new List<NewBigWheelItem>();
    /// <summary>
    /// Set once the coroutine enters the slowdown phase; SetSpr hides the third trail sprite from
    /// then on.
    /// </summary>
    private bool isDecrease;

    /// <summary>
    /// Set once the speed drops to half the starting speed; SetSpr hides the second trail sprite
    /// from then on.
    /// </summary>
    private bool isHalfSpeed;

    private NetProtocol.GetWheelInfoResp respinfo;
    private byte mCostType;
    /// <summary>
    /// Winning cell number, 1-based, taken from the last start response.
    /// </summary>
    private  int mStopPlace = 1;
    /// <summary>
    /// Goods id of the winning cell, or -1 when the cell is not found in _cellinfo.
    /// </summary>
    private long _StopID;
    private NetProtocol.CellInfo[] _cellinfo;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nStartBt).onClick = WheelingReq;
    }
    private void WheelingReq(GameObject go)
    {

        // If the check fails, tip 411 is shown and no request is sent; otherwise the start button
        // stays disabled until a response re-enables it or the spin ends.
        if (CanStartWheeling())
        {
            NetProtocol.WheelStartReq req = new NetProtocol.WheelStartReq();
            req.cost_type = mCostType;
            ManagerTemplate<RewardManager>.instance.StartWheelingReq(req);
            nStartBt.isEnabled = false;
        }
        else
        {
            TipsManager.ShowTip(411);
        }
    }
    void OnEnable()
    {
        // Stops any spin left over from before the panel was hidden, resets every control to the
        // idle state, and hides the refresh burst effects.
        StopAllCoroutines();
        ProtocolManager.instance.AddProtocolListener((int)SERVER_SEND_NAKED_MSGID.NAKED_PACKAGE_WHEEL_SERVER_PUNCH_CARD, WheelingResp);
        nClosePanelBt.gameObject.SetActive(true);
        nClosePanelBt.isEnabled = true;
        nStartBt.isEnabled = true;
        nRefreshBt.isEnabled = true;
        nMoneyGray.playGray(false);
        nRefreshMoney.playGray(false);
        nEffectCricle.SetActive(true);
        nEffectPoint.SetActive(false);
        DelayTime_1();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)SERVER_SEND_NAKED_MSGID.NAKED_PACKAGE_WHEEL_SERVER_PUNCH_CARD, WheelingResp);
    }

    private void WheelingResp(params object[] args)
    {
        // The response is read from the second argument; a payload that is not a WheelStartResp is
        // ignored, and the start button is left as it was.
        NetProtocol.WheelStartResp _resp = args[1] as NetProtocol.WheelStartResp;
        if (_resp != null)
        {
            if (_resp.status == 1)
            {
                mStopPlace = _resp.cell;
                _StopID = GetStopCfgID();
                // If the winning cell has no matching goods, the spin is skipped and only the
                // button is re-enabled.
                if (_StopID != -1)
                {
                    StartWheel();
                }
                else
                {
                    nStartBt.isEnabled = true;
                }
            }
            else
            {
                nStartBt.isEnabled = true;
                TipsManager.ShowTip("别点了，不转");
            }
        }
    }
    private bool isStart=true;
    /// <summary>
    /// Stays true until the first spin, so SetInfo snaps the pointer to the last winning cell only
    /// before any spin has moved it.
    /// </summary>
    private bool isFirst = true;
    private void StartWheel()
    {
        isFirst = false;
        nClosePanelBt.gameObject.SetActive(false);
        nClosePanelBt.isEnabled = false;
        nStartBt.isEnabled = false;
        nEffectCricle.SetActive(false);
        nRefreshBt.isEnabled = false;
        nMoneyGray.playGray(true);
        nRefreshMoney.playGray(true);
        // Stops any earlier Wheeling run so that two coroutines never rotate the pointer at once.
        StopAllCoroutines();

        StartCoroutine(Wheeling());
    }
    /// <summary>
    /// Two phases. First a constant-speed run of mRotation_Start degrees over mTime_Start seconds
    /// (1200/2 = 600 deg/s). Then a steady slowdown that lands on the stop cell.
    /// </summary>
    IEnumerator Wheeling()
    {
        Vector3 Ror = new Vector3(0, 0, nPoint.transform.eulerAngles.z);
        float nLap = 0f;
        float nStep = 0f;
        isStart = true;
        isDecrease = false;
        isHalfSpeed = false;
        float nlapping = 0f;
        float mlapping = 0f;
        float mSpeed = 0f;
        float mArea = 0f;
        // Constant speed in degrees per second: 1200 / 2 = 600 with the defaults.
        float nSp = mRotation_Start / mTime_Start;
        int indexinfo=0;
        while (true)
        {

         indexinfo= GetSpPlaceByRotation();

         SetSpr(indexinfo);

            // Constant phase: each frame turns the pointer clockwise (z decreasing) by speed times
            // frame time until 1200 degrees are covered.
            if (nLap < mRotation_Start)
            {
                nlapping = mRotation_Start / mTime_Start * Time.deltaTime;
                Ror.z -= nlapping;
                nLap += nlapping;
                
                nPoint.transform.eulerAngles = Ror;


            }
            else
            {
                // On the first slowdown frame, the remaining distance nStep is computed and the
                // deceleration is set to v²/(2d), so the speed reaches zero after nStep degrees;
                // for example, nStep 2000 gives 600² / 4000 = 90 deg/s².
                if (!isDecrease)
                {

                    isStart = false;

                    isDecrease = true;
                    nStep = SumRstep(nPoint.transform.eulerAngles.z);
                    mArea = (nSp*nSp) / (2 * nStep);
                    mSpeed = nSp;
                }



                // This frame's distance uses the average speed over the frame, v·dt − ½·a·dt², and
                // the speed is reduced only after that.
                mlapping = (mSpeed - .5f * mArea * Time.deltaTime) * Time.deltaTime;
                mSpeed = mSpeed - mArea * Time.deltaTime;

                if (mSpeed<= nSp/2)
                {
                    
                    isHalfSpeed = true;
                }


                // The per-frame step never drops below 0.1 degrees, so the pointer keeps creeping
                // forward to use up the remaining distance even after the speed reaches zero.
                if (mlapping<=0.1f)
                {
                    mlapping = 0.1f;
                }
                
                nStep -= mlapping;
                Ror.z -= mlapping;
                nPoint.transform.eulerAngles = Ror;

                // When the remaining distance is used up, the highlight moves onto the winning
                // item, DelayTime is scheduled 0.85 s later, and the loop ends.
                if (nStep<=0)
                {
                    nEffectPoint.transform.localPosition = Items[mStopPlace - 1].gameObject.transform.localPosition;
                    nEffectPoint.SetActive(true);
                    Invoke("DelayTime", 0.85f);  
                    break;
                   
                }
            }


            yield return 0;
        }
    }

    /// <summary>
    /// Restores the idle state after a spin, requests fresh panel info, and hands out the prize.
    /// </summary>
    private void DelayTime()
    {
        ManagerTemplate<RewardManager>.instance.GetWheelPanelInfoReq();
        nClosePanelBt.gameObject.SetActive(true);
        nClosePanelBt.isEnabled = true;
        nEffectCricle.SetActive(true);
        nStartBt.isEnabled = true;
        nRefreshBt.isEnabled = true;
        nMoneyGray.playGray(false);
        nRefreshMoney.playGray(false);
        ShowMyItem();
        nEffectPoint.SetActive(false);

    }

    /// <summary>
    /// 随机一个度数
    /// </summary>
    /// <returns></returns>
    private float RandomRo()
    {
        return Random.Range(-10f, 10f);
    }
    /// <summary>
    /// Degrees still to turn after the constant phase: the offset from the current angle to the
    /// stop cell's angle (13 − cell) × 30, plus five full turns and a jitter of up to ±10. For
    /// example, z 0 and stop cell 4 give |360 − 270 + 0| = 90, then 90 + 1800 = 1890, plus the
    /// jitter.
    /// </summary>
    private float SumRstep(float Ror)
    {
        float nterm = Mathf.Abs((float)(Ror % 360));
        nterm = Mathf.Abs((float)(360 - (13 - mStopPlace) * 30 + nterm));
        nterm = nterm + 360 * 5;
        nterm = nterm + RandomRo();
        return nterm;
    }
    /// <summary>
    /// The constant phase covers 1200 degrees over 2 seconds.
    /// </summary>
    private float mRotation_Start=1200f;
    private float mTime_Start=2;

    public void SetInfo(NetProtocol.GetWheelInfoResp _resp)
    {
        respinfo = _resp;
        _cellinfo = _resp.cell_info;
        mCostType = _resp.currenct_type;
        // Before the first spin, the pointer is set to the last winning cell's angle, (13 − cell)
        // × 30 (cell 1 gives 360), and the first trail sprite is placed on that item.
        if (isFirst)
        {
            nPoint.transform.eulerAngles = new Vector3(0, 0, (13 - _resp.last_cell)*30);
            nSp_1.transform.localPosition = Items[_resp.last_cell - 1].gameObject.transform.localPosition;
        }
        for (int i = 0; i < _cellinfo.Length; i++)
        {
            // Cells beyond the item count are skipped; status 0 shows the item in color, and any
            // other status grays it.
            if (_cellinfo[i].cell-1 < Items.Count)
            {
                Items[_cellinfo[i].cell-1].SetInfo(_cellinfo[i].goods_id, _cellinfo[i].num);
                if (_cellinfo[i].status == 0)
                {
                    Items[_cellinfo[i].cell-1].GetComponent<GrayItem>().playGray(false);
                }
                else
                {
                    Items[_cellinfo[i].cell-1].GetComponent<GrayItem>().playGray(true);
                }
            }
        }
    }

    private void ShowMyItem()
    {
      // The flying icon appears only when the winning goods id has a config, but the
      // rewarded-goods request is sent either way.
      Config.Goodscfg  goodscfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(this._StopID);
      if (goodscfg != null)
      {
          FlyItem item = ManagerTemplate<UIManager>.instance.createFlyItem();
          item.SetInfo(Items[mStopPlace - 1].gameObject, ManagerTemplate<UIManager>.instance.MainMenuUI.subMenuGroup.btnBackpack.gameObject, goodscfg.icon, nTweenPos, true);
       
      }
      ManagerTemplate<RewardManager>.instance.GetWheelingGoods();
    }



    /// <summary>
    /// Searches the current cell info in order for the winning cell number and returns -1 when no
    /// info has arrived or no entry matches.
    /// </summary>
    private long GetStopCfgID()
    {

        if (_cellinfo != null)
        {
            for (int i = 0, j = _cellinfo.Length; i < j; i++)
            {
                if (_cellinfo[i].cell == mStopPlace)
                {
                    return _cellinfo[i].goods_id;
                }
            }

            return -1;
        }
        else
        {
            return -1;
        }
    }
    /// <summary>
    /// Maps the pointer's z angle to a 0-based item index: angles within 15 degrees of 0 give 0,
    /// and any other angle gives (375 − z) / 30 truncated, so z 300 gives 75 / 30 = 2.
    /// </summary>
    private int GetSpPlaceByRotation()
    {

        float nTerm = nPoint.transform.eulerAngles.z;
        int nPlace = 0;
        if (nTerm > 15 && nTerm <= 345)
        {

            float space = 360 - nTerm + 15;

            nPlace = (int)(space / 30);
        }
        return nPlace;
    }
    /// <summary>
    /// Places three trail sprites on the current item and the two before it, wrapping from index 0
    /// or 1 around to items 11 and 10.
    /// </summary>
    private void SetSpr(int indexinfo)
    {
        nSp_1.transform.localPosition = Items[indexinfo].gameObject.transform.localPosition;
        if (indexinfo >= 2)
        {
            nSp_2.transform.localPosition = Items[indexinfo - 1].gameObject.transform.localPosition;
            nSp_3.transform.localPosition = Items[indexinfo - 2].gameObject.transform.localPosition;
        }
        else if (indexinfo == 1)
        {
            nSp_2.transform.localPosition = Items[indexinfo - 1].gameObject.transform.localPosition;
            nSp_3.transform.localPosition = Items[11].gameObject.transform.localPosition;
        }
        else if (indexinfo == 0)
        {
            nSp_2.transform.localPosition = Items[11].gameObject.transform.localPosition;
            nSp_3.transform.localPosition = Items[10].gameObject.transform.localPosition;
        }

        // The trail shortens as the wheel slows: the third sprite hides once the slowdown starts,
        // and the second once the speed is halved.
        nSp_2.SetActive(!isHalfSpeed);

        nSp_3.SetActive(!isDecrease);


    }
    /// <summary>
    /// Currency type 1 compares the count of item 209001 with the cost, and type 2 compares the
    /// integral score; with no info yet, or any other type, the spin is refused.
    /// </summary>
    private bool CanStartWheeling()
    {

        bool canWheel = false;
        if (respinfo != null)
        {
            if (respinfo.currenct_type == 1)
            {
                if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(209001) >= respinfo.currenct_cost)
                {
                    canWheel = true;
                }

            }
            else if (respinfo.currenct_type == 2)
            {
                if (respinfo.integral >= respinfo.currenct_cost)
                {
                    canWheel = true;
                }
            }
        }
        return canWheel;
    }

    /// <summary>
    /// Places one burst effect on each of the first items, one per effect object, and DelayTime_1
    /// hides them all 0.85 s later.
    /// </summary>
    public void RefreshEffectBoom()
    {
        for (int i=0,j= nEffectPointSumRefresh.Length; i < j; i++)
        {
            nEffectPointSumRefresh[i].transform.localPosition = Items[i].gameObject.transform.localPosition;
            nEffectPointSumRefresh[i].SetActive(true);
        }
        Invoke("DelayTime_1", 0.85f);
    }
    private void DelayTime_1()
    {
        for (int i = 0, j = nEffectPointSumRefresh.Length; i < j; i++)
        {
            nEffectPointSumRefresh[i].SetActive(false);
        }
    }
}
