/*
 * A panel listing one WorldBossRewardItem per row of DungeonManager's damage reward table, with a
 * claim-all button. Rows are built once in Awake, and each enable sends request 12903. UpdateView
 * refreshes every row and enables claim-all only if some row can be claimed.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossRewardView : Panel
{
    public UIGrid gridItemList;
    public UIButton btnGetAll;
    public UIScrollView scrollView;
    public UILabel txtTips;

    List<WorldBossRewardItem> itemViewList = new List<WorldBossRewardItem>();
    public GameObject itemTemplate;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnGetAll).onClick = OnClickGetAll;
        initRewardItemList();
    }

    private void OnEnable()
    {
        PrireLin.Managers.ProtocolManager.instance.SendMessage(12903, null);
    }
    

    public void UpdateView()
    {
        if (itemViewList.Count > 0)
        {
            itemViewList.ForEach((e) => e.UpdateView());
        }
        btnGetAll.isEnabled = itemViewList.Exists((e) => e.CanGetReward());
    }

    //初始化伤害奖励列表接口
    void initRewardItemList()
    {
        for (int i = 0; i < ManagerTemplate<DungeonManager>.instance.nWorldBossRewardTbl.data.Count; i++)
        {
            GameObject go = NGUITools.AddChild(gridItemList.gameObject, itemTemplate);
            WorldBossRewardItem itemView = go.GetComponent<WorldBossRewardItem>();
            itemView.SetData(ManagerTemplate<DungeonManager>.instance.nWorldBossRewardTbl.data[i]);
            itemViewList.Add(itemView);
        }
        gridItemList.Reposition();
        // The template is hidden only after cloning, so the clones stay active.
        itemTemplate.gameObject.SetActive(false);
        // Claim-all starts disabled and is turned on only if some row is claimable when the list
        // is built.
        btnGetAll.isEnabled = false;
        itemViewList.ForEach((e)=> {
            if (e.CanGetReward())
            {
                btnGetAll.isEnabled = true;
            }
        });
    }

    void OnClickGetAll(GameObject go)
    {
        // Sends one request per claimable row; each row disables its own button as it sends, while
        // claim-all itself stays enabled.
        itemViewList.ForEach((e) =>
        {
            if (e.CanGetReward())
            {
                e.GetReward();
            }
        });
    }
}
