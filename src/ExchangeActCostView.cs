/*
 * Shows one exchange entry: its required goods, the good it yields, how many exchanges the held
 * goods allow, and a button that sends the request. SetInfo looks up the exchange config by id and
 * reuses or clones cost rows. While checking each cost, it clears isCanGet when any cost is short
 * and narrows mComposeNum to the smallest held/required ratio. The click handler relies on the
 * flags left by the last SetInfo call and sends a one-exchange request through ExchangeActCommand.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeActCostView : MonoBehaviour {
    public GameObject nCostItem;
    public GameObject nicopos;
    public UILabel nWillNameLabel;
    public UILabel nWillNumLabel;
    public UILabel nDesLabel;
    public UIButton nGetButton;
    private Config.Activitycomposecfg cfg;
    private CommonItemSlot nWillCommonItem;
    /// <summary>
    /// True only when the last SetInfo found a config and every cost was covered; false before any
    /// SetInfo.
    /// </summary>
    private bool isCanGet = false;
    private int idinfo;
    private bool isOpeninfo = false;
    private List<ExchangeActCostItem> nCostList = new List<ExchangeActCostItem>();
    /// <summary>
    /// -1 means no cost with a nonzero num has been seen yet; otherwise it holds the minimum
    /// held/required ratio over the costs.
    /// </summary>
    private int mComposeNum = -1;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGetButton).onClick = GetForLorde;
        nCostItem.SetActive(false);
    }
    private void GetForLorde(GameObject go)
    {
        // Needs both an open activity window and enough materials; if either is missing, the same
        // tip is shown.
        if (isCanGet && isOpeninfo)
        {
            NetProtocol.GoodsActivityComposeGoodsReq info = new NetProtocol.GoodsActivityComposeGoodsReq();
            info.compose_id = cfg.id;
            // Each click requests exactly one exchange, regardless of mComposeNum.
            info.compose_num = 1;
            PureMVC.Patterns.Facade.Instance.SendNotification(ExchangeActCommand.NAME, info, ExchangeActNotes.EXCHANGE_GET_REWARD);
        }
        else
        {
            TipsManager.ShowTip("兑换材料不足，无法兑换.");
        }
    }

    public void SetInfo(int id, bool isOpen,bool isOver)
    {
        idinfo = id;
        isOpeninfo = isOpen;
        // The button is greyed out outside the open window and hidden entirely once the activity
        // is over.
        nGetButton.isEnabled = isOpen;
        nGetButton.gameObject.SetActive(!isOver);
        #region
        cfg =  ManagerTemplate<NewActivityManager>.instance.GetExchangeCfg(id);



        // Reset so that IsCanGetLoard starts a fresh minimum for this config.
        mComposeNum = -1;
        if (cfg != null)
        {
            // Assumed true here, then cleared by any cost the player cannot cover.
            isCanGet = true;
            nDesLabel.text = cfg.des;
            for (int i = 0;i < cfg.costGoods.Count;i++)
            {
                GameObject go = null;
                ExchangeActCostItem nitem = null;
                // Rows beyond those already made are cloned from the template and spaced 215 units
                // apart along x; for example, the row at i = 2 sits 430 to the right of the
                // template.
                if (i >= nCostList.Count)
                {
                    Vector3 nCostItemPos = nCostItem.transform.localPosition;
                    nCostItemPos.x += 215 * i;
                    go = GameObject.Instantiate(nCostItem) as GameObject;
                    nitem = go.GetComponent<ExchangeActCostItem>();
                    go.transform.parent = nCostItem.transform.parent;
                    go.transform.localScale = nCostItem.transform.localScale;
                    go.transform.localPosition = nCostItemPos;
                    nCostList.Add(nitem);
                }
                else
                {
                    go = nCostList[i].gameObject;
                    nitem = nCostList[i];
                }
                go.SetActive(true);
                bool isl = false;
                // Only the final index, Count - 1, gets isl set.
                if (i >= cfg.costGoods.Count - 1)
                {
                    isl = true;
                }
                nitem.SetInfo(cfg.costGoods[i], isl);
                if (!IsCanGetLoard(cfg.costGoods[i]))
                {
                    isCanGet = false;
                }
            }

            if (nWillCommonItem == null)
            {
                nWillCommonItem = ManagerTemplate<UIManager>.instance.createItemSlot(nicopos, UIManager.ObjectType.OT_ITEM);
                nWillCommonItem.gameObject.transform.localPosition = nicopos.transform.localPosition;
            }
            // Only the first goods entry of the first compose group is shown as the result.
            nWillCommonItem.UpdateSlotWithNum(cfg.composeGoods[0].goodsList[0].id, Vector3.zero, cfg.composeGoods[0].goodsList[0].num, null, true);
            nWillNameLabel.text = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.composeGoods[0].goodsList[0].id).name;
            string color = "[ff0000]";
            // Stays red for 0 and for -1; when no cost had a nonzero num, the -1 is printed as is.
            if (mComposeNum > 0)
            {
                color = "[00ff00]";
            }
            nWillNumLabel.text = color + "可兑换:" + mComposeNum.ToString() + "个[-]";
        }
        #endregion
    }


    /// <summary>
    /// Returns whether the held count covers cfg.num. It also lowers mComposeNum to held / num,
    /// using integer division, when that is smaller; for example, holding 7 with num 3 gives 2. A
    /// missing goods config returns false and leaves mComposeNum unchanged. A num of 0 is left out
    /// of the ratio to avoid dividing by zero.
    /// </summary>
    bool IsCanGetLoard(Config.ComposeGoodsType cfg)
    {
        Config.Goodscfg goodCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.cfgId);
        if (goodCfg != null)
        {
            int nit = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.cfgId);
            if (cfg.num != 0)
            {
                if (mComposeNum == -1 || mComposeNum > nit / cfg.num)
                {
                    mComposeNum = nit / cfg.num;
                }
            }
            if (nit >= cfg.num)
            {
                return true;
            }

        }
        return false;
    }
}
