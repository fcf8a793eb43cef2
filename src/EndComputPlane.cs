/*
 * Shows the end-of-dungeon result panel. SetInfo stores the reward response, groups its goods by
 * index and collects currencies, then starts PlayFun. PlayFun waits five seconds, listens for
 * message 32067 and sends a request for it. DungeonPicked handles the reply: it picks the button
 * layout by scene type, fills item slots, currency options, time and stars, or plays the
 * floor-skip animation when a 32070 skip response arrived first. After the skip animation,
 * PlayAllTween counts down and sends a floor-enter notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;
using PureMVC.Patterns;
using Config;
using PrireLin.Managers;

public class EndComputPlane : MonoBehaviour
{
    /// <summary>
    /// Item slots reused across results; element 0 is the template that later slots are cloned
    /// from.
    /// </summary>
    List<CommonItemSlot> mCommonItemSlots = new List<CommonItemSlot>();
    List<CurrencyOption> mCurrencyOptions = new List<CurrencyOption>();
    public List<UISprite> nXing;
    public UnityEngine.GameObject nItemPos;
    public UnityEngine.GameObject nValuePos;
    public UILabel nTimeLable;
    /// <summary>
    /// Picked goods from the latest 32067 reply; they are copied into reward group 11.
    /// </summary>
    DungeonPickedResp mDungeonPickedResp = null;
    public UnityEngine.GameObject nMainPlane;
    public UIScrollView nScroll;

    /// <summary>
    /// Each enable hides the main content and clears any earlier skip response, so a stale skip
    /// cannot trigger the animation. The 32067 listener is not added here; PlayFun adds it later.
    /// </summary>
    void OnEnable()
    {
        nMainPlane.SetActive(false);
        nEffectLabel.text = string.Empty;
        resp = null;
        ProtocolManager.instance.AddProtocolListener(32070, JumpFloorEffect);
    }

    /// <summary>
    /// Needs at least four buttons. Type 0 shows buttons 0 and 1, type 1 shows only button 2 and
    /// type 2 shows only button 3. Any other value leaves the buttons as they are.
    /// </summary>
    void SetBtList(int type = 0)
    {
        if (type == 0)
        {
            nBtList[0].SetActive(true);
            nBtList[1].SetActive(true);
            nBtList[2].SetActive(false);
            nBtList[3].SetActive(false);
        }
        else if (type == 1)
        {
            nBtList[0].SetActive(false);
            nBtList[1].SetActive(false);
            nBtList[2].SetActive(true);
            nBtList[3].SetActive(false);
        }
        else if (type == 2)
        {
            nBtList[0].SetActive(false);
            nBtList[1].SetActive(false);
            nBtList[2].SetActive(false);
            nBtList[3].SetActive(true);
        }
    }

    public void ClickFuHuo()
    {
        // Relive type 2 is sent as message 13041; the reply is handled elsewhere.
        PlayerReliveReq req = new PlayerReliveReq();
        req.relive_type = 2;
        ProtocolManager.instance.SendMessage(13041, req);
    }

    public void ClickClosePlane()
    {
        gameObject.SetActive(false);
    }

    public void ClickEnter()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Removes both listeners. DungeonPicked also calls this so that no further replies are
        // handled once the result is shown.
        ProtocolManager.instance.RemoveProtocolListener(32067, DungeonPicked);
        ProtocolManager.instance.RemoveProtocolListener(32070, JumpFloorEffect);
    }
    public void ClickUp() { nScroll.Scroll(1.4f); }
    public void ClickDown() { nScroll.Scroll(-1.4f); }

    /// <summary>
    /// Shows the floors from cur to go + 1, or only cur when they are equal. Example: skip 3 to 5
    /// shows 3, 4, 5 and 6. Each step is 0.9 s. Every floor but the last also plays the second
    /// alpha tween and the position tween, so the last label stays on screen. After that, a
    /// three-second countdown runs and the enter request is sent.
    /// </summary>
    IEnumerator PlayAllTween(short cur, short go)
    {
        int _cur = cur, _go;
        if (cur == go)
            _go = go;
        else
            _go = go + 1;
        while (_cur <= _go)
        {
            nEffectLabel.alpha = 0;
            nEffectLabel.transform.localPosition = new Vector3(0, -146, 0);
            nEffectLabel.transform.localScale = new Vector3(0, 0, 0);
            nEffectLabel.text = "正在前往 " + _cur.ToString() + "层";
            // Needs at least two TweenAlpha components on the label. Index 0 fades the label in
            // and index 1 fades it out below.
            nEffectLabel.GetComponents<TweenAlpha>()[0].ResetToBeginning();
            nEffectLabel.GetComponents<TweenAlpha>()[0].PlayForward();
            nEffectLabel.GetComponents<TweenAlpha>()[0].Play();
            nEffectLabel.GetComponent<TweenScale>().ResetToBeginning();
            nEffectLabel.GetComponent<TweenScale>().PlayForward();
            nEffectLabel.GetComponent<TweenScale>().Play();
            yield return new WaitForSeconds(0.5f);
            if (_cur < _go )
            {
                nEffectLabel.GetComponents<TweenAlpha>()[1].ResetToBeginning();
                nEffectLabel.GetComponents<TweenAlpha>()[1].PlayForward();
                nEffectLabel.GetComponents<TweenAlpha>()[1].Play();
                nEffectLabel.GetComponent<TweenPosition>().ResetToBeginning();
                nEffectLabel.GetComponent<TweenPosition>().PlayForward();
                nEffectLabel.GetComponent<TweenPosition>().Play();
            }
            _cur++;
            yield return new WaitForSeconds(0.4f);
        }
        // Clears the skip so that a later DungeonPicked shows rewards again.
        resp = null;
        for (int cur_s = 3; cur_s > 0; cur_s--)
        {
            nCountDownLabel.text = "确  定(" + cur_s + "s)";
            yield return new WaitForSeconds(1);
        }
        // The dungeon and layer come from DungeonManager's state response, not from the skip
        // response.
        DungeonEnterReq req = new DungeonEnterReq();
        req.dungeon_id = DungeonManager.instance.nStateTimeResp.dungeon_id;
        req.dungeon_layer = DungeonManager.instance.nStateTimeResp.layer;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_FLOOR_ENTER");
    }

    ChonglouSkipLayersResp resp;
    /// <summary>
    /// Only stores the skip reply. DungeonPicked reads it to decide between showing rewards and
    /// playing the skip animation.
    /// </summary>
    void JumpFloorEffect(params object[] _params)
    {
        resp = _params[1] as ChonglouSkipLayersResp;
    }

    void DungeonPicked(params object[] _params)
    {
        // Scene type 1004 shows button 2 and the guild wave count. Type 1003 shows button 3. All
        // other scene types show buttons 0 and 1.
        if (MapSceneManager.instance.getCurMapInfo().sceneType == 1004)//帮会副本
        {
            SetBtList(1);
            nLabEx.text = "[ffca8c]" + "通关波数：[00ff00]" +
                GuildManager.instance.mDGSSR.wave.ToString() +
                "[-]波（帮会界面领取波数奖）";
        }
        else if (MapSceneManager.instance.getCurMapInfo().sceneType == 1003)
        {
            SetBtList(2);
            nLabEx.text = string.Empty;
        }
        else
        {
            SetBtList(0);
            nLabEx.text = string.Empty;
        }

        this.OnDisable();
        nMainPlane.SetActive(true);

        // Picked goods are copied into new TeamBossGoods so they can share reward group 11 with
        // the other groups.
        mDungeonPickedResp = _params[1] as DungeonPickedResp;
        List<TeamBossGoods> tlis = new List<TeamBossGoods>();
        for (int i = 0;i< mDungeonPickedResp.goods.Length;i++)
        {
            TeamBossGoods g = new TeamBossGoods();
            g.id = mDungeonPickedResp.goods[i].id;
            g.num = mDungeonPickedResp.goods[i].num;
            g.is_bind = mDungeonPickedResp.goods[i].is_bind;
            tlis.Add(g);
        }


        // Sorts by goods colour, highest first. Example: colours 2 and 4 give 4 − 2 = 2 > 0, so
        // the colour-2 item goes after the colour-4 one.
        tlis.Sort(delegate (TeamBossGoods e1, TeamBossGoods e2)
        {
            Goodscfg cfg = ItemManager.instance.GetGoodsCfg(e1.id);
            Goodscfg cfg2 = ItemManager.instance.GetGoodsCfg(e2.id);
            return cfg2.color - cfg.color;
        });
        mRewardItemList[11] = tlis;
        // The first slot is created once and kept. Later calls reuse it as the template.
        if (mCommonItemSlots.Count <= 0)
        {
            mCommonItemSlots.Add(UIManager.instance.createItemSlot(nItemPos,UIManager.ObjectType.OT_ITEM));
            mCommonItemSlots[0].border.gameObject.SetActive(true);
        }
        // Counts the items across all reward groups so the clone call gets the total number of
        // slots to lay out 150 units apart.
        int icount = 0;
        foreach (KeyValuePair<int, List<TeamBossGoods>> item in mRewardItemList)
        {
            List<TeamBossGoods> nList = item.Value;
            for (int i = 0; i < nList.Count; i++)
            {
                icount++;

            }
        }
        UIManager.instance.getCloneList<CommonItemSlot>(mCommonItemSlots[0], nItemPos, new Vector3(150f, 0, 0), icount,1, mCommonItemSlots);
       
        if (resp == null)
        {
            int nCount = 0;
            foreach (KeyValuePair<int, List<TeamBossGoods>> item in mRewardItemList)
            {
                List<TeamBossGoods> nList = item.Value;
                for (int i = 0; i < nList.Count; i++)
                {
                    Goodscfg mGoodscfg = ItemManager.instance.GetGoodsCfg(nList[i].id);
                    // Items past the available slot count are skipped, not shown.
                    if (nCount < mCommonItemSlots.Count)
                    {
                    }
                    else
                    {
                        continue;
                    }
                    mCommonItemSlots[nCount].gameObject.SetActive(true);
                    mCommonItemSlots[nCount].UpdateSlotWithNum(nList[i].id, new Vector3(0, 0, 1), nList[i].num);
                    mCommonItemSlots[nCount].txtItemName.gameObject.SetActive(true);
                    // The dictionary key indexes bufsDec. Keys with a non-empty label, such as 1–3
                    // and 5–7, show that label. The others fall back to the goods name.
                    if (bufsDec[item.Key] != string.Empty)
                    {
                        mCommonItemSlots[nCount].txtItemName.text = bufsDec[item.Key];
                    }
                    else
                    {
                        mCommonItemSlots[nCount].txtItemName.text = mGoodscfg.goodsName;
                    }
                    mCommonItemSlots[nCount].SetBackHei(false);
                    mCommonItemSlots[nCount].ShowEx(mGoodscfg);
                    mCommonItemSlots[nCount].iconBind.SetActive(nList[i].is_bind == 1);
                    nCount++;
                }
            }
            // The arrow is shown once more than four items are displayed.
            nJianTou.SetActive(nCount > 4);
            for (int i = nCount; i < mCommonItemSlots.Count; i++)
            {
                mCommonItemSlots[i].gameObject.SetActive(false);
            }

            // As with item slots, one currency option is created and placed at nValuePos. The
            // clone call then works with three options 180 units apart.
            if (mCurrencyOptions.Count <= 0)
            {
                mCurrencyOptions.Add(UIManager.instance.CreateUIView(UIManager.ObjectType.OT_CURRENCYOPTION, nValuePos.transform.parent.gameObject, string.Empty) as CurrencyOption);
                mCurrencyOptions[0].gameObject.transform.position = nValuePos.transform.position;
            }

            UIManager.instance.getCloneList<CurrencyOption>(mCurrencyOptions[0], nValuePos, new Vector3(180f, 0f, 0), 3, 1, mCurrencyOptions);
            for (int i = 0; i < mCurrencyOptions.Count; i++)
            {
                // Options beyond the number of award currencies are hidden, so at most three
                // currencies show.
                if (i < mDungeonAwardValue.Count)
                {
                    mCurrencyOptions[i].gameObject.SetActive(true);
                    mCurrencyOptions[i].Init(CurrencyParam.Create(mDungeonAwardValue[i].type, mDungeonAwardValue[i].num));
                }
                else
                {
                    mCurrencyOptions[i].gameObject.SetActive(false);
                }
            }
            nScroll.ResetPosition();
        }


        // Both reward collections are replaced after display. The next SetInfo call rebuilds them.
        mRewardItemList = new Dictionary<int, List<TeamBossGoods>>();
        mDungeonAwardValue = new List<TypeNum>();




        // Uses the result stored by SetInfo, so SetInfo must run before this reply arrives.
        nTimeLable.text = DungeonManager.instance.GetTimeStr(mDungeonRewardResp.time,false);
        
        // Star sprites with an index below the star count are shown. Example: 2 stars shows
        // sprites 0 and 1.
        for (int i = 0; i < nXing.Count; i++)
        {
            nXing[i].gameObject.SetActive(i < mDungeonRewardResp.star);
        }

        if (mDungeonRewardResp.star != 0)
            nTime.text = "(三星 " + DungeonManager.instance.GetTimeStr(DungeonManager.instance.nThreeTime, false) + ")";
        else
            nTime.text = string.Empty;


        nCountDownLabel.text = "确  定";

        nJianTou.SetActive((resp == null));
        // On a floor skip, every reward widget is hidden and the animation from skip_from to
        // skip_to runs instead.
        if (resp != null)//玩家跳层，清空奖励
        {
            for (int i = 0; i < mCurrencyOptions.Count; i++)
            {
                mCurrencyOptions[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mCommonItemSlots.Count; i++)
            {
                mCommonItemSlots[i].gameObject.SetActive(false);
            }
            StartCoroutine(PlayAllTween(resp.skip_from, resp.skip_to));
        }
    }
    /// <summary>
    /// The listener is added only after the five-second wait. The request is sent one frame later
    /// with no body.
    /// </summary>
    IEnumerator PlayFun()
    {
        yield return new WaitForSeconds(5f);
        ProtocolManager.instance.AddProtocolListener(32067, DungeonPicked);
        yield return 0;
        ProtocolManager.instance.SendMessage(32067, null);
    }
    public UILabel nLabEx;

    DungeonRewardResp mDungeonRewardResp = null;
    public UILabel nTime;
    public UnityEngine.GameObject nJianTou;
    public UILabel nEffectLabel;
    public UILabel nCountDownLabel;

    Dictionary<int, List<TeamBossGoods>> mRewardItemList = new Dictionary<int, List<TeamBossGoods>>();
    List<TypeNum> mDungeonAwardValue = new List<TypeNum>();
    /// <summary>
    /// Labels indexed by reward group key. An empty entry means the goods name is used.
    /// </summary>
    string[] bufsDec = {
                           "",
                           "[feff8a]一星首通",
                           "[feff8a]二星首通",
                           "[feff8a]三星首通",
                           "",
                           "[feff8a]发现奖励",
                           "[feff8a]参与奖励",
                           "[feff8a]击杀奖励",
                           "",
                           "",
                           "",
                           "",
                           "",
                           "",
                           ""
    };

    /// <summary>
    /// Groups 0–9 and 11 start empty, so every key read in DungeonPicked exists. Each goods entry
    /// then replaces the list for its index. Currencies from every entry are joined into one list
    /// in order.
    /// </summary>
    public void SetInfo(DungeonRewardResp dsp)
    {
        mDungeonRewardResp = dsp;
        mRewardItemList = new Dictionary<int, List<TeamBossGoods>>();
        for (int i = 1; i < 10; i++)
        {
            mRewardItemList[i] = new List<TeamBossGoods>();
        }
        mRewardItemList[0] = new List<TeamBossGoods>();
        mRewardItemList[11] = new List<TeamBossGoods>();
        for (int i =0;i< dsp.goods.Length;i++)
        {
            mRewardItemList[dsp.goods[i].index] = new List<TeamBossGoods>(dsp.goods[i].goods);
        }

        mDungeonAwardValue = new List<TypeNum>();
        for (int i = 0; i < dsp.curs.Length; i++)
        {
            mDungeonAwardValue.AddRange(dsp.curs[i].curs);
        }
        StartCoroutine(PlayFun());
    }
    public List<UnityEngine.GameObject> nTex = new List<UnityEngine.GameObject>();
    public List<UnityEngine.GameObject> nBtList = new List<UnityEngine.GameObject>();
}
