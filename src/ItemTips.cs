/*
 * Shows a general item tip from a pooled prefab and routes its actions: use, batch use, equip,
 * compose, decompose, show in chat and destroy. ShowTips stores the item before building the
 * content, so the handlers and SetTipsStyle can read mitem. SetTipsStyle adds a row of entries
 * through AddBtLis, and ClickNewButtonEx maps their keys back to the same handlers. _OnShowTips
 * also listens for protocol 15553, whose handler reports a lucky-value change and opens a weapon
 * tip beside this one. The previous side tip is kept in a static field and moved out of view when
 * the next one opens.
 */
using System;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;
using XUpdater;
using PureMVC.Interfaces;
public class ItemTips : Tips
{
    InvGameItem mitem;

    public UIItemStorage storage;
    public int storageSlot;

    public GameObject btnGroup;

    public UIGrid buttonGrid;
   

    public UIButton btnEquip;
    public UIButton btnUse;
    public UIButton btnShow;
    public UIButton btnDestory;
    public UIButton btnDecompose;
    public UIButton btnCompose;
    public UIButton btnMultiUse;

    /// <summary>
    /// Static, so all ItemTips instances share it. It holds the weapon tip last opened by
    /// UseLuckOil and is moved far off-screen when the next one opens.
    /// </summary>
    static GameObject mOtherTipEx;
    /// <summary>
    /// Set while one of three special item ids is being used. It blocks further use clicks until
    /// Refreshbt clears it 0.7 seconds later, or until the tip is disabled.
    /// </summary>
    private bool luckinfo = false;


    public static ItemTips ShowTips(long id, Transform place)
    {
        // Builds an item from the id alone, with the other two constructor values set to zero, and
        // reuses the item overload.
        InvGameItem item = new InvGameItem(id, 0, 0);
        return ShowTips(item, place);
    }
    public static ItemTips ShowTips(InvGameItem item, Transform place)
    {
        GameObject go = Pool.Get("UI/Prefab/Backpack/ItemTipNew", place);
        ItemTips tips = go.GetComponent<ItemTips>();
        tips.mitem = item;

        TipsContent content = FormatTipsContent(item);
        tips.ShowTipsContent(content, null);
        go.transform.localPosition = new Vector3(0, tips.background.height / 2, 0);
        return tips;
    }

    protected override void _OnShowTips()
    {
        Pool.GetComponent<UIEventListener>(btnEquip).onClick = OnClickbtnEquip;
        Pool.GetComponent<UIEventListener>(btnUse).onClick = OnClickbtnUse;
        Pool.GetComponent<UIEventListener>(btnShow).onClick = OnClickbtnShow;
        Pool.GetComponent<UIEventListener>(btnDestory).onClick = OnClickbtnDestroy;
        Pool.GetComponent<UIEventListener>(btnDecompose).onClick = OnClickbtnDecompose;
        Pool.GetComponent<UIEventListener>(btnCompose).onClick = OnClickbtnCompose;
        Pool.GetComponent<UIEventListener>(btnMultiUse).onClick = OnClickbtnMultiUse;

        // This is registered on every show, and OnDisable removes the listener for the same
        // protocol.
        ProtocolManager.AddListener(15553, new EventListener(UseLuckOil));

    }
    

    /// <summary>
    /// Matches the clicked object's name against the keys given to AddBtLis in SetTipsStyle. It
    /// passes null because none of the handlers reads the object. Names with no case, such as the
    /// empty key and cj, do nothing.
    /// </summary>
    private void ClickNewButtonEx(GameObject go)
    {
        switch (go.name)
        {
            case "sy":
                OnClickbtnUse(null);
                break;

            case "zb":
                OnClickbtnEquip(null);
                break;

            case "fj":
                OnClickbtnDecompose(null);
                break;

            case "hc":
                OnClickbtnCompose(null);
                break;

            case "plsy":
                OnClickbtnMultiUse(null);
                break;

            case "zs":
                OnClickbtnShow(null);
                break;

            default:
                break;
        }
    }

    void OnDisable()
    {
        // Resets the use lock so a tip reused from the pool does not start with use blocked.
        this.Refreshbt();
        ProtocolManager.RemoveListener(15553, new EventListener(UseLuckOil));
    }

    void UseLuckOil(params object[] args)
    {
        // Only a zero result code is handled, and in that case args[1] carries the lucky oil
        // response.
        if ((int)args[0] == 0)
        {
            GoodsUseLuckyOilResp resp = args[1] as GoodsUseLuckyOilResp;
            // The tip closes when the count reported for this item is exactly 1. With more left,
            // it stays open for another use.
            if (ManagerTemplate<ItemManager>.instance.SpecifyOneItemCount(mitem) == 1)
            {
                ClearTips();
            }
            // Picks one of three messages by comparing the old and new lucky values, and every
            // message shows the new value. For example, old 2 and new 3 take the first branch and
            // show 3.
            if (resp.old_lucky_value < resp.new_lucky_value)
            {
                TipsManager.ShowTip("恭喜你!" + "武器获得祝福，武器的幸运值[00ff00]+" + resp.new_lucky_value + "[-]");
            }
            else if (resp.old_lucky_value > resp.new_lucky_value)
            {
                TipsManager.ShowTip("很遗憾，武器祝福失败，" + "武器的幸运值[ff0000]+" + resp.new_lucky_value + "[-]");
            }
            else if (resp.old_lucky_value == resp.new_lucky_value)
            {
                TipsManager.ShowTip("武器祝福失败，" + "武器幸运值没有变化，" + "武器的幸运值[00ff00]+" + resp.new_lucky_value + "[-]");
            }

            List<InvGameItem> mItem = new List<InvGameItem>();

            // The list created just above is replaced at once. The loop walks the equipped items
            // and stops at the first one in the weapon slot.
            mItem = ManagerTemplate<ItemManager>.instance.EquipList;//主角身上装备
            for (int i = 0; i < mItem.Count; ++i)
            {
                InvGameItem mHero = new InvGameItem(mItem[i].miteminfo);
                if (mHero.slot == InvGameItem.Slot.Weapon)
                {
                    List<InvGameItem> mEquip = new List<InvGameItem>();
                    mEquip = ManagerTemplate<ItemManager>.instance.HasEquip(mHero);//查找背包武器
                    // Any side tip from an earlier response is parked at 99999 on each axis rather
                    // than removed, and then the reference is dropped.
                    if (mOtherTipEx != null)
                    {
                        mOtherTipEx.gameObject.transform.localPosition = new Vector3(99999, 99999, 99999);
                        mOtherTipEx = null;
                    }
                    //武器tips
                    EquipTips EquipTip = EquipTips.ShowTips(mEquip[0], gameObject.transform.parent.transform, -1, false, null);
                    // The weapon tip is created under this tip's parent and then shifted 300 units
                    // left of where ShowTips placed it. For example, (0, 200, 0) becomes (-300,
                    // 200, 0).
                    EquipTip.gameObject.transform.localPosition += new Vector3(-300, 0, 0);
                    mOtherTipEx = EquipTip.gameObject;
                    // Only the first weapon found in the equipped list gets a side tip.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 批量使用物品
    /// </summary>
    /// <param name="go"></param>
    void OnClickbtnMultiUse(GameObject go)
    {
        // With a null item nothing is sent, but the tip still closes.
        if (mitem != null)
        {
            ItemManager.TRYUSE trycode = ItemManager.instance.TryUseItem(mitem.itemcfg);
            if (trycode == ItemManager.TRYUSE.CAN_USE)
            {
                // Uses the whole stack in one request, because the count passed is the item's
                // total.
                ItemManager.UseItem(mitem.miteminfo.id, mitem.miteminfo.total);
                // A subtype with a UI config also opens its panel, passing a close parameter that
                // names the backpack panel.
                SubTypeuiCfg cfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(mitem.itemcfg.subtype);
                if (cfg != null)
                {
                    CloseParam close = new CloseParam();
                    close.name = "UI/Prefab/BackPack/BackPackPanel";
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(cfg.ui.panel, true, cfg.ui.func, cfg.funcid, close);
                }
            }
            else
            {
                // A refusal builds the text key from TRY_ plus the TRYUSE value's name. It then
                // shows tip 3251 with that text and the item action text.
                string tipkey = "TRY_" + trycode;
                string val = OTManager.instance.GetOT(tipkey);
                string val2 = OTManager.instance.GetOT("USE_ACTION_ITEM");
                TipsManager.ShowTip(3251, val, val2);
            }
        }
        ClearTips();
    }

    void OnClickbtnCompose(GameObject go)
    {
        if (mitem != null)
        {
            // Stays 0 when no listed recipe is open. When several are open, the last one in
            // composeRecipeId wins, because each match overwrites the value.
            int targetrecipe = 0;
            mitem.itemcfg.composeRecipeId.ForEach((int e) =>
            {
                Composecfg cfg = ManagerTemplate<CraftManager>.instance.GetComposeRecipe(e);
                if (ManagerTemplate<CraftManager>.instance.isRecipeOpen(cfg))
                {
                    targetrecipe = e;
                }
            });
            // The craft panel parameter is a prefix and an id joined by #. Compose uses 1 with the
            // recipe id, and decompose uses 0 with the item's instance id, so recipe 42 gives
            // 1#42.
            string param = "1#" + targetrecipe.ToString();
            CloseParam close2 = new CloseParam();
            close2.name = "UI/Prefab/BackPack/BackPackPanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, close2);
            ClearTips();
        }
    }
    void OnClickbtnDecompose(GameObject go)
    {
        if (mitem != null)
        {
            string param = "0#" + mitem.miteminfo.id.ToString();
            CloseParam close2 = new CloseParam();
            close2.name = "UI/Prefab/BackPack/BackPackPanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, close2);
            ClearTips();
        }
    }

    void OnClickbtnEquip(GameObject go)
    {
        // Equipping requires CanUse. A usable item of mount type is neither equipped nor reported,
        // but the tip still closes.
        if (ItemManager.instance.CanUse(mitem.itemcfg))
        {
            if (mitem.itemcfg.type != (int)ItemManager.ITEM_TYPE.ITEM_MOUNT)
            {
                ItemManager.EquipItem(mitem);
            }
        }
        else
        {
            // The reason text comes from TryUseItem and is paired with the equip action text
            // instead of the item one.
            ItemManager.TRYUSE trycode = ItemManager.instance.TryUseItem(mitem.itemcfg);
            string tipkey = "TRY_" + trycode;
            string val = OTManager.instance.GetOT(tipkey);
            string val2 = OTManager.instance.GetOT("USE_ACTION_EQUIP");
            TipsManager.ShowTip(3251, val, val2);
        }
        ClearTips();
    }
    void OnClickbtnUse(GameObject go)
    {
        // Ignores clicks while the short lock for a special item is active.
        if (luckinfo) return;
        if (mitem != null)
        {
            ItemManager.TRYUSE trycode = ItemManager.instance.TryUseItem(mitem.itemcfg);
            if (trycode == ItemManager.TRYUSE.CAN_USE)
            {
                // Pets, photos and subtypes 907, 903 and 904 pass the use check but send no use
                // request here. They only open their subtype panel below, if one is configured.
                if (mitem.itemcfg.type != (int)ItemManager.ITEM_TYPE.ITEM_PET && mitem.itemcfg.subtype != 907 && mitem.itemcfg.subtype != 903
                    && mitem.itemcfg.subtype != 904 && mitem.itemcfg.type != (int)ItemManager.ITEM_TYPE.ITEM_PHOTO)
                {
                    ItemManager.UseItem(mitem.miteminfo.id, 1);
                }
                SubTypeuiCfg cfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(mitem.itemcfg.subtype);
                if (cfg != null)
                {
                    CloseParam close = new CloseParam();
                    close.name = "UI/Prefab/BackPack/BackPackPanel";
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(cfg.ui.panel, true, cfg.ui.func, cfg.funcid, close);
                }
            }
            else
            {
                string tipkey = "TRY_" + trycode;
                string val = OTManager.instance.GetOT(tipkey);
                string val2 = OTManager.instance.GetOT("USE_ACTION_ITEM");
                TipsManager.ShowTip(3251, val, val2);
            }
        }
        //请缘符和幸运符特殊处理
        if (mitem.itemcfg.id == 207001 || mitem.itemcfg.id == 5104001 || mitem.itemcfg.id == 5104002)
        {
            // For these three item ids the tip stays open and use is locked for 0.7 seconds, so
            // the item can be clicked again afterwards. Every other item closes the tip.
            luckinfo = true;
            BtRefreshCD();
        }
        else
        {
            ClearTips();
            luckinfo = false;
        }
    }

    void BtRefreshCD()
    {
        // Refreshbt is invoked by its name as a string, so renaming that method stops the unlock
        // without any compile error.
        Invoke("Refreshbt", 0.7f);
    }
    void Refreshbt()
    {
        luckinfo = false;
    }


    void OnClickbtnShow(GameObject go)
    {
        // Sends the item's instance id, config id, both names and bind flag to chat, the same
        // payload that EquipTips builds.
        ChatShowGoods goods = new ChatShowGoods();
        goods.goodId = mitem.miteminfo.id;
        goods.goodcfgId = mitem.miteminfo.goods_id;
        goods.goodName = mitem.itemcfg.name;
        goods.showName = mitem.itemcfg.goodsName;
        goods.isbind = mitem.miteminfo.bind;
        Facade.Instance.SendNotification("CHAT_SHOW_GOODS", goods);
        ClearTips();
    }

    void OnClickbtnDestroy(GameObject go)
    {
        // The destroy request goes to the backpack command with the item's instance id, and this
        // handler asks for no confirmation.
        GoodsDestoryGoodsReq data = new GoodsDestoryGoodsReq();
        data.id = mitem.miteminfo.id;
        Facade.Instance.SendNotification(BackPackCommand.NAME, data, "BACKPACK_DESTORY_ITEM");
        ClearTips();
    }



    /// <summary>
    /// Nothing is undone here, because the protocol listener is removed in OnDisable instead.
    /// </summary>
    protected override void _OnRemoveTips()
    {

    }



    protected override void _RemoveTips(params object[] args)
    {
        TouchedObject touch = args[0] as TouchedObject;
        // Closes only when the touched object is tagged itemtips.
        if (touch.touchTarget.tag == "itemtips")
        {
            if (storage.gameObject != null)
            {
                ClearTips();
            }
        }

    }
    protected override void _SetTipsStyle()
    {
        SetTipsStyle();
    }
    public void SetTipsStyle()
    {
        if (btnGroup != null)
        {
            // Unlike EquipTips, the group sits 50 above the lower half-height. For example, width
            // 300 and height 400 give (140, -150).
            btnGroup.transform.localPosition = new Vector3(background.width * 0.5f - 10, -background.height * 0.5f + 50, 0);
        }
        // The click handler is assigned before the first AddBtLis call, and ClickNewButtonEx
        // matches the keys given below.
        nTempBtEvent = this.ClickNewButtonEx;

        AddBtLis("", "", true);
        if (mitem.itemcfg != null)
        {
            int type = mitem.itemcfg.type;
            // Types 11, 13 and 1 get the equip entry enabled and the use entry disabled, and every
            // other type gets the reverse. For example, type 5 enables use.
            switch (type)
            {
                case 11:
                case 13:
                    {
                        AddBtLis("使  用", "sy", false);
                        AddBtLis("装  备", "zb", true);
                    }
                    break;
                default:
                    {
                        if (type == 1)
                        {
                            AddBtLis("使  用", "sy", false);
                            AddBtLis("装  备", "zb", true);
                        }
                        else
                        {
                            AddBtLis("使  用", "sy", true);
                            AddBtLis("装  备", "zb", false);
                        }
                    }
                    break;
            }

            // For opearType 0, another use entry is added with false after the choice above.
            if (mitem.itemcfg.opearType == 0)
            {
                AddBtLis("使  用", "sy", false);
            }
            // Compose is enabled only when the item config allows it and the player owns the
            // compose function.
            if (mitem.itemcfg.canCompose == 1 && ManagerTemplate<PlayerManager>.instance.CheckOwnFunction((int)FunctionOpen.FUN.COMPOSE))
            {
                AddBtLis("合  成", "hc", true);
            }
            else
            {
                AddBtLis("合  成", "hc", false);
            }

            //获取批量信息
            SubTypeuiCfg cfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(mitem.itemcfg.subtype);
            // Batch use is enabled only when a subtype config exists and its multipleuse is 1. A
            // missing config disables it.
            if (cfg != null)
            {
                if (cfg.multipleuse == 1)
                {
                    AddBtLis("批量使用", "plsy", true);
                }
                else
                {
                    AddBtLis("批量使用", "plsy", false);
                }
            }
            else
            {
                AddBtLis("批量使用", "plsy", false);
            }
        }

        // These are added whatever the item config says. An item without a config therefore gets
        // only the empty entry, show and cj.
        AddBtLis("展  示", "zs", true);
        AddBtLis("", "cj", true);
        // Moves the grid to the world height of the tip name, keeping the grid's own x and z.
        buttonGrid.transform.position = new Vector3(buttonGrid.transform.position.x, tipName.gameObject.transform.position.y, buttonGrid.transform.position.z);
    }

}





/// <summary>
/// Payload of the CHAT_SHOW_GOODS notification, filled by the show handlers of both tip classes.
/// </summary>
public class ChatShowGoods
{
    public long goodId;
    public string goodName;
    public string showName;
    public short isbind;
    public long goodcfgId;
}
/// <summary>
/// Holds a tip's property lines in two lists, chosen by AddPro's type argument. Only the general
/// list has a sort method.
/// </summary>
public class TipsExData
{
    public List<TipPro> nProEx;
    public List<TipPro> nProPk;
    public InvGameItem nItem;
    public bool isBind;
    public int ItemPower;
    public Goodscfg gCfg;
    public int luck;
    public int toubao;
    public int qiangHualv;
    public bool isEquip;

    public TipsExData()
    {
        nProEx = new List<TipPro>();
        nProPk = new List<TipPro>();
    }

    public void SortPro()
    {
        // Sorts the general lines by ascending nw, so weights 3, 1, 2 become 1, 2, 3. List.Sort is
        // not stable, so lines with equal weights may change order.
        nProEx.Sort((TipPro e1, TipPro e2) => { return e1.nw - e2.nw; });
    }
    /// <summary>
    /// 增加属性
    /// </summary>
    /// <param name="key"></param>
    /// <param name="dec"></param>
    /// <param name="decEx">小数</param>
    /// <param name="w"></param>
    /// <param name="type">0增加属性1增加pk属性</param>
    public void AddPro(string key, string dec, string decEx, int w, int type = 0)
    {
        // Type 0 goes to the general list, and any other value, not only 1, goes to the pk list.
        if (type == 0)
            nProEx.Add(new TipPro(key, dec, decEx, w));
        else
            nProPk.Add(new TipPro(key, dec, decEx, w));
    }

    public class TipPro
    {
        public int nw;
        public string ndec;
        public string nkey;
        public string nDecEx;
        public TipPro(string key, string dec, string decEx, int w)
        {
            nw = w;
            ndec = dec;
            nkey = key;
            nDecEx = decEx;
        }
    }
}
