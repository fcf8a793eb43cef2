/*
 * Shows the paged list of adventures, the player's currency balances, remaining energy purchases
 * and remaining join rewards. OnEnable registers listeners for messages 13018 and 32050 and asks
 * DungeonManager for page 1. Page replies arrive in EncounterPageInfoResp, which stores the
 * response and rebuilds the list in CreatView. Item views are pooled in EncouList and reused
 * across pages; the page buttons request neighbouring pages, and each reply sets the page
 * counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;



/// <summary>
/// 奇遇容器
/// </summary>
public class EncounterView : MonoBehaviour
{
    public GameObject nItemz;
    public UILabel nCurrNum;
    public UILabel nMaxNum;
    public UIButton nNextBT;
    public UIButton nLastBT;
    public UILabel nVipChanceLabel;
    private int sunny;
    public UILabel textMoney;
    public UILabel textBlind;//绑定
    public UILabel textGold;//元宝
    public GameObject nNumControlObj;

    public UIButton nDesBt;
    public GameObject nTips;
    /// <summary>
    /// Current and last page, both starting at 1; each reply overwrites them.
    /// </summary>
    private int mCurnum = 1;
    private int mMaxnum = 1;
    AdventureQueryAllResp nEncounterResp;
    /// <summary>
    /// Pool of item views; it grows to the largest page seen and is never shrunk.
    /// </summary>
    List<EncounterItem> EncouList = new List<EncounterItem>();
    public UILabel joinRewardLable;

    void Start()
    {
        //初始按钮监听
        Pool.GetComponent<UIEventListener>(nNextBT).onClick = OnClickbtnNextPage;
        Pool.GetComponent<UIEventListener>(nLastBT).onClick = OnClickbtnLastPage;
        Pool.GetComponent<UIEventListener>(nDesBt).onClick = OnClickHelpBt;
        nItemz.SetActive(false);
    }

    void OnClickHelpBt(GameObject go)
    {
        string message = "1.通关主线副本，玩家有几率遇到奇遇怪物\n2.玩家可与帮会成员与好友一起挑战奇遇\n3.怪物若1小时内被击杀，奇遇发现者、输出达要求\n  （即副本内状态栏上限）均会获得元宝奖励\n4.每日可获取10次参与奖励，发现奖励不限次数";
        TextTip.show(message, nTips.transform.parent, nTips.transform.localPosition, true);
    }

    void OnClickbtnNextPage(GameObject go)
    {
        // The counter moves before the reply arrives, and CreatView later replaces it with the
        // page that the reply reports.
        if (mCurnum < mMaxnum)
        {
            mCurnum++;
            ManagerTemplate<DungeonManager>.instance.EncouterPageInfoReq((byte)mCurnum);
        }
    }
    void OnClickbtnLastPage(GameObject go)
    {
        if (mCurnum > 1)
        {
            mCurnum--;
            ManagerTemplate<DungeonManager>.instance.EncouterPageInfoReq((byte)mCurnum);
        }
    }
    void OnEnable()
    {
        ProtocolManager.instance.AddProtocolListener(13018, UpdateMoney);
        ProtocolManager.instance.AddProtocolListener(32050, EncounterPageInfoResp);
        // Balances are drawn at once, so the labels are filled before any money update arrives.
        ManagerTemplate<DungeonManager>.instance.EncouterPageInfoReq(1);
        UpdateMoney();
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(13018, UpdateMoney);
        ProtocolManager.instance.RemoveProtocolListener(32050, EncounterPageInfoResp);
    }
    
    /// <summary>
    /// 更新货币
    /// </summary>
    public void UpdateMoney(params object[] args)
    {
        textMoney.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.bind_coin);
        textBlind.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.bind_gold);
        textGold.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.gold);
    }
    //列表数据返回
    public void EncounterPageInfoResp(params System.Object[] args)
    {
        // args[1] holds the reply; a reply of another type leaves nEncounterResp null, and
        // CreatView returns.
        nEncounterResp = args[1] as AdventureQueryAllResp;
        CreatView();
    }

    public void CreatView()
    {
        if (nEncounterResp == null)
            return;

        // When adventure_list is null the items are left as they were, but the counters below are
        // still refreshed.
        if (nEncounterResp.adventure_list != null)
        {
            // Each pooled item is hidden first, so items left over from a longer previous page do
            // not stay visible.
            for (int i = 0; i < EncouList.Count; i++)
            {
                EncouList[i].gameObject.SetActive(false);
            }

            nNumControlObj.SetActive((nEncounterResp.adventure_list.Length>0));
            //去重
            List<AdventureInfo> myadvlist = new List<AdventureInfo>();
            for (int i = 0; i < nEncounterResp.adventure_list.Length; i++)
            {
                AdventureInfo adv = nEncounterResp.adventure_list[i];
                bool isgo = true;
                for (int k = 0; k < myadvlist.Count; k++)
                {
                    AdventureInfo theadv = myadvlist[k];
                    if (theadv.id == adv.id)
                    {
                        isgo = false;
                        break;
                    }
                }
                if (isgo)
                {
                    myadvlist.Add(adv);
                }
            }
            nEncounterResp.adventure_list = myadvlist.ToArray();


            for (int i = 0, max = nEncounterResp.adventure_list.Length; i < max; i++)
            {
                GameObject item = null;
                EncounterItem nItem = null;
                // A new item i is cloned from the template and offset 275 × i along x, so the
                // third item sits 550 from the template.
                if (i >= EncouList.Count)
                {
                    Vector3 tempPos = nItemz.transform.localPosition;
                    tempPos.x += 275 * i;
                    item = (GameObject)Instantiate(nItemz);
                    nItem = item.GetComponent<EncounterItem>();
                    item.transform.parent = nItemz.transform.parent;
                    item.transform.localScale = nItemz.transform.localScale;
                    item.transform.localPosition = tempPos;
                    EncouList.Add(nItem);
                }
                else
                {
                    item = EncouList[i].gameObject;
                    nItem = EncouList[i];
                }

                item.SetActive(true);
                nItem.ShowInfo(nEncounterResp.adventure_list[i]);
            }
        }


        string engcolor = "[00ff00]";
        if (nEncounterResp.energy_val == 0)
        {
            engcolor = "[ff0000]";
        }
        // Remaining purchases are the VIP allowance minus today's purchases: an allowance of 5
        // with 2 bought shows 3 in green, and 0 or less shows red.
        int totle = ManagerTemplate<DungeonManager>.instance.GetVipBuyChanceby(PlayerManager.me.vip.ToString());
        sunny = totle - nEncounterResp.buy_time;
        string color = "[ff0000]";
        if (sunny > 0)
        {
            color = "[00ff00]";
        }
        nVipChanceLabel.text = "(可购买：" + color + sunny.ToString() + "[-]次)";
        nCurrNum.text     = nEncounterResp.page.cur_page.ToString();
        nMaxNum.text      = nEncounterResp.page.total_page.ToString();
        mCurnum           = nEncounterResp.page.cur_page;
        mMaxnum           = nEncounterResp.page.total_page;
        nLastBT.gameObject.SetActive(mCurnum > 1);
        nNextBT.gameObject.SetActive(mCurnum < mMaxnum);
        // Shows remaining over maximum join rewards: 10 maximum with 3 used reads 7/10.
        joinRewardLable.text = (nEncounterResp.max_join_reward_times - nEncounterResp.join_reward_times).ToString() + "/" + nEncounterResp.max_join_reward_times;
    }
}
