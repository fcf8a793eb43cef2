/*
 * Fills one cost row of an exchange entry: an item slot showing the required good and amount, the
 * good's name, and how many the player holds, tinted by whether that covers the requirement.
 */
using UnityEngine;


public class ExchangeActCostItem : MonoBehaviour {

    public UILabel nItemLable;
    public UILabel nItemNum;
    public GameObject icopos;
    public UISprite nAddSp;
    private CommonItemSlot nCostGood;

    public void SetInfo(Config.ComposeGoodsType cfg, bool isLast)
    {
        Config.Goodscfg goodCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.cfgId);
        // When the goods config is missing nothing is updated, so the row keeps whatever it showed
        // before.
        if (goodCfg != null)
        {
            // The slot is created on the first call only and reused afterwards; later calls just
            // refresh its contents.
            if (nCostGood == null)
            {
                nCostGood = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                nCostGood.gameObject.transform.localPosition = icopos.transform.localPosition;
            }
            nCostGood.UpdateSlotWithNum(cfg.cfgId, Vector3.zero, cfg.num, null, true);
            int icocun = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.cfgId);
            string co = "[ff0000]";
            // Green only when the held count meets the required num; for example, holding 3 of 3
            // is green, while 2 of 3 stays red.
            if (icocun >= cfg.num)
            {
                co = "[00ff00]";
            }
            nItemNum.text = co + "拥有: " + icocun.ToString() + "[-]";
            nItemLable.text = goodCfg.name;
            // The caller marks only the final cost as last, so that row gets a different sprite
            // from the rows before it.
            if (isLast)
            {
                nAddSp.spriteName = "HD_BT_0005";
            }
            else
            {
                nAddSp.spriteName = "HD_BT_0004";
            }
        }
    }

}
