/*
 * Fills one ranking-activity page from an OpenActivityRank response: the date range, the player's
 * rank and value, and a reward list reused across calls. The response, its config row and the
 * guild flag reported by the reward items are kept in fields. The rank button reads those fields
 * later, so it relies on SetInfo having run first. The charge button opens the shop panel with a
 * close parameter naming OpenServiceComPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Helper;
using NetProtocol;

public class OpenServicePage : UIViewBase {

    public UILabel nMyRank;
    public UILabel nMyPower;
    public UILabel nMyPowerName;
    public UILabel nTime;
    public UIButton nCheckRank;
    public UIButton nChargeBt;
    public GameObject nItem;
    public ClonePrefab nRankClone;
    private List<OpenServiceRewardItem> nOpenServiceRewardList = new List<OpenServiceRewardItem>();
    private string[] txtname;
    private int mfunEx;
    private OpenServerActivityConfig os;
    private OpenActivityRank openserviceResp;
    private bool isGuilds; 
  

    private void Start()
    {

        Pool.GetComponent<UIEventListener>(nCheckRank).onClick = OnClickbtnRank;
        Pool.GetComponent<UIEventListener>(nChargeBt).onClick = OnClickbtnCharge;
        // The template row stays hidden, and SetInfoResp clones it for each reward.
        nItem.SetActive(false);
	}

    private void OnClickbtnRank(GameObject go)
    {

        nRankClone.SetActive(true);
        OpenServiceRank rank = (OpenServiceRank)nRankClone.instance;
        // isGuilds comes from the last reward item filled by SetInfoResp.
        rank.SetInfo(openserviceResp.rank, os.name, openserviceResp.my_rank.rank, isGuilds);
    }

    /// <summary>
    /// 打开充值界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickbtnCharge(GameObject go)
    {
        CloseParam nParam = new CloseParam();
        nParam.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/ShopComPanel", true, "4", 0, nParam);
    }


    public void SetInfo(int index,OpenActivityRank resp)
    {
        // A null response leaves the page unchanged.
        if (resp != null)
        {
            openserviceResp = resp;
            mfunEx = index - 1;
            

            string first= TimeManager.GetDate(resp.info.start_time * 1000, true);
            string last = TimeManager.GetDate(resp.info.end_time*1000, true);

            nTime.text = first + " — " + last+"截止";
            // Rank 0 means the player is not on the list and gets the red label. Any other rank is
            // shown in green.
            if (resp.my_rank.rank == 0)
            {
                nMyRank.text ="[ff0000]"+ "未上榜"+"[-]";
            }
            else
            {
                nMyRank.text = "[00ff00]" +resp.my_rank.rank.ToString()+"名"+ "[-]";
            }
            // The config row is looked up by the activity index passed in, not read from the
            // response.
            os = ManagerTemplate<NewActivityManager>.instance.GetOpenServiceInfo(index);
            SetInfoResp();

        }
    }
    private void SetInfoResp()
    {
        if (os!=null)
        {
             // desc holds label#suffix. Part 0 names the value and part 1, if present, is appended
             // after it, so "A#B" with value 500 shows A and 500B.
             txtname = os.desc.Split('#');
             nMyPowerName.text = txtname[0];
             if (txtname.Length >1)
             {
                 nMyPower.text = "[00ff00]" + openserviceResp.my_rank.value.ToString() + txtname[1] + "[-]";
             }
             else
                 nMyPower.text = "[00ff00]" + openserviceResp.my_rank.value.ToString()  + "[-]";

            for (int i = 0; i < os.rewards.Count; i++)
            {
                GameObject itemObject = null;
                OpenServiceRewardItem item = null;
                // Rows are created only when the pool is short. A new row sits 145 units below the
                // template for each index, so index 2 lands 290 below.
                if (i >= nOpenServiceRewardList.Count)
                {
                    Vector3 localV = nItem.transform.localPosition;
                    
                    localV.y = localV.y - (145 * i);

                    itemObject = GameObject.Instantiate(nItem) as GameObject;
                    item = itemObject.GetComponent<OpenServiceRewardItem>();
                    itemObject.transform.parent = nItem.transform.parent;
                    itemObject.transform.localScale = nItem.transform.localScale;
                    itemObject.transform.localPosition = localV;
                    nOpenServiceRewardList.Add(item);
                }
                else
                {
                    itemObject = nOpenServiceRewardList[i].gameObject;
                    item = nOpenServiceRewardList[i];
                }
                itemObject.SetActive(true);
                // Each item reports through out whether its reward is guild based. The last one
                // written wins, and with no rewards the previous flag stays.
                item.SetInfo(os.rewards[i],out isGuilds);
            }
            // Pool rows beyond the current reward count are hidden, not destroyed.
            for (int i = os.rewards.Count; i < nOpenServiceRewardList.Count; i++)
            {
                nOpenServiceRewardList[i].gameObject.SetActive(false);
            }
            
        }
    }
}
