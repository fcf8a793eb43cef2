/*
 * Shows one equipment position's insurance row: the equipped item's slot, the cost, the
 * used/maximum insure count and a buy button. InsurancePanle calls SetInfo with the item, config,
 * count and type. The buy handler later checks the stored count and the player's gold, then either
 * asks ItemManager to buy or shows a tip and opens the recharge jump panel.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

/// <summary>
/// 单条保险条
/// </summary>
public class InsuranceItem : MonoBehaviour
{
    public UIButton nBuy;
    public UILabel nCost;
    public UILabel nTimes;
    public GameObject nIcoPos;
    /// <summary>
    /// Created for the first non-null item and destroyed when a null item arrives.
    /// </summary>
    CommonItemSlot equip;
    /// <summary>
    /// Item last rendered; SetInfo compares against it to skip redrawing the same item.
    /// </summary>
    InvGameItem mEva;
    EquipInsureConfig cfginfo = null;
    /// <summary>
    /// Type and count from the last SetInfo, read by the buy handler.
    /// </summary>
    byte typeinfo = 0;
    int timeinfo = 0;


    void Start()
    {
        Pool.GetComponent<UIEventListener>(nBuy).onClick = OnClickbtnBuy;
    }

    /// <summary>
    /// 购买投保次数
    /// </summary>
    /// <param name="go"></param>
    void OnClickbtnBuy(GameObject go)
    {
        // Nothing happens without a config. A purchase needs the count below insureMax and gold at
        // least equal to insureMoney.number.
        if(cfginfo != null)
        {
            if(timeinfo < cfginfo.insureMax)
            {
                if(PlayerManager.me.gold >= cfginfo.insureMoney.number)
                {
                    PlayerEquipInsureReq req = new PlayerEquipInsureReq();
                    req.type = typeinfo;
                    ManagerTemplate<ItemManager>.instance.BuyInsureTime(req);
                }
                else
                {
                    //钻石不足
                    TipsManager.ShowTip(232);
                    CloseParam cp = new CloseParam();
                    cp.name = "UI/Prefab/BackPack/RoleComPanel";
                    cp.funEx = "2";
                    JumpChargePanel.Show(cp);
                }
            }
            else
            {
                TipsManager.ShowTip("已达最大投保次数!");
            }
        }
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="iv">装备数据</param>
    /// <param name="cfg">投保配置</param>
    /// <param name="timez">投保次数</param>
    /// <param name="typez">投保类型</param>
    public void SetInfo(InvGameItem iv, EquipInsureConfig cfg,int timez,byte typez)
    {
        cfginfo = cfg; 
        typeinfo = typez;
        timeinfo = timez;
        if (cfginfo != null)
        {
            nCost.text = "---";
            nTimes.text = "         ---";
            nCost.text = cfginfo.insureMoney.number.ToString();
            string str = string.Empty;                                                     
            // A count of 1 shows red, above 1 shows green, and 0 gets no colour; a count of 2 with
            // a maximum of 5 gives a green "2/5".
            if (timez == 1)
            {
                str = "[ff0000]";
            }
            else if(timez >1)
            {
                str = "[00ff00]";
            }
            nTimes.text = str + "投保次数:" + timez.ToString() + "/" + cfginfo.insureMax.ToString() + "[-]";
        }

        // The slot is updated only when a different item reference arrives, while the cost and
        // count labels update on every call.
        if(mEva != iv)
        {
            RefreshItem(iv);
            if(iv != null)
            {
                equip.UpdateCommonItemSlot(iv, true);
            }
            mEva = iv;
        }
    }
    /// <summary>
    /// 刷新装备
    /// </summary>
    /// <param name="iv"></param>
    void RefreshItem(InvGameItem iv )
    {
        if (iv != null)
        {
            if (equip == null)
            {
                equip = ManagerTemplate<UIManager>.instance.createItemSlot(nIcoPos, UIManager.ObjectType.OT_ITEM);
                equip.gameObject.transform.localPosition = nIcoPos.transform.localPosition;
            }
        }
        else
        {
            // A null item removes the slot, so an empty equipment position shows no icon.
            if (equip != null)
                GameObject.Destroy(equip.gameObject);
        }
    }
}
