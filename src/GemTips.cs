/*
 * Builds the gem detail tooltip and its action buttons. ShowTips takes a pooled tip prefab, stores
 * the item in mitem, then formats and shows the base content. The overridden hooks wire the
 * buttons, build the button row from lock state and usability, and add the gem's suit section with
 * its layout. Lock, unlock, equip and show each send their request or notification and then close
 * the tip, and removing the tip sends GEM_TIPS_DISPOSE.
 */
using UnityEngine;

public class GemTips : Tips 
{
    
    private InvGameItem mitem;



    public UIButton btnEquip;
    public UIButton btnLock;
    public UIButton btnUnLock;
    public UIButton btnShow;

    public UILabel txtSuitTitle;
    public UILabel txtSuitGems;
    public UILabel txtSuitPropertyTitle;
    public UILabel txtSuitProperty;
    public GameObject ButtonGroup;
    public static GemTips ShowTips(long id, Transform place)
    {
        // Builds an item from the config id alone, with the other two constructor arguments zero.
        InvGameItem goods = new InvGameItem(id, 0, 0);
        return ShowTips(goods, place);
    }

    public static GemTips ShowTips(InvGameItem item, Transform place)
    {
        GameObject ngo = Pool.Get("UI/Prefab/Gem/GemTip", place);
        GemTips ntips = ngo.GetComponent<GemTips>();
        // The item is stored before ShowTipsContent runs; SetTipsStyle and _SetTipsContent read
        // mitem rather than taking the item as an argument.
        ntips.mitem = item;

        TipsContent tipsContent = Tips.FormatTipsContent(item, -1, false, null);

        ntips.ShowTipsContent(tipsContent, null);

        // Raises the tip by half its background height.
        ngo.transform.localPosition = new Vector3(0f, ntips.background.height / 2, 0f);

        return ntips;
    }

    protected override void _OnShowTips()
    {
        Pool.GetComponent<UIEventListener>(btnEquip).onClick = OnClickbtnEquip;
        Pool.GetComponent<UIEventListener>(btnLock).onClick = OnClickbtnLock;
        Pool.GetComponent<UIEventListener>(btnUnLock).onClick = OnClickbtnUnLock;
        Pool.GetComponent<UIEventListener>(btnShow).onClick = OnClickbtnShow;
    }

    void OnClickbtnShow(GameObject go)
    {
        ChatShowGoods showgood = new ChatShowGoods();
        showgood.goodId = mitem.miteminfo.id;
        showgood.goodcfgId = mitem.miteminfo.goods_id;
        // The chat entry carries both the config name and the display goodsName, plus the instance
        // id, config id and bind flag.
        showgood.goodName = mitem.itemcfg.name;
        showgood.showName = mitem.itemcfg.goodsName;
        showgood.isbind = mitem.miteminfo.bind;
        PureMVC.Patterns.Facade.Instance.SendNotification("CHAT_SHOW_GOODS", showgood);

        ClearTips();
    }

    protected override void _OnRemoveTips()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_TIPS_DISPOSE");

    }

    void OnClickbtnLock(GameObject go)
    {
        // Lock and unlock both send this same request carrying only the gem id, under
        // GemCommand.NAME with type GEM_LOCK_STATUS_CHANGE, which GemCommand hands to
        // GemProxy.ReqtoLockGem. Nothing here picks the target state.
        NetProtocol.GoodsStoneLockOperationReq req = new NetProtocol.GoodsStoneLockOperationReq();
        req.id = mitem.miteminfo.id;

        PureMVC.Patterns.Facade.Instance.SendNotification(
            GemCommand.NAME, req, "GEM_LOCK_STATUS_CHANGE");

        ClearTips();

    }

    void OnClickbtnUnLock(GameObject go)
    {
        NetProtocol.GoodsStoneLockOperationReq req = new NetProtocol.GoodsStoneLockOperationReq();
        req.id = mitem.miteminfo.id;

        PureMVC.Patterns.Facade.Instance.SendNotification(
            GemCommand.NAME, req, "GEM_LOCK_STATUS_CHANGE");

        ClearTips();
    }

    void OnClickbtnEquip(GameObject go)
    {
        ItemManager.EquipItem(mitem);
        ClearTips();
    }


    protected override void _SetTipsStyle()
    {
        SetTipsStyle();
    }


    /// <summary>
    /// Dispatches row buttons by their object name, as given to AddBtLis in SetTipsStyle: "sd"
    /// locks, "qxsd" unlocks, "zb" equips and "zs" shows. Any other name, such as "cj", does
    /// nothing here.
    /// </summary>
    void ClickNewButtonEx(GameObject go)
    {
        switch (go.name)
        {
            case "sd":
                OnClickbtnLock(null);
                break;
            case "qxsd":
                OnClickbtnUnLock(null);
                break;
            case "zb":
                OnClickbtnEquip(null);
                break;
            case "zs":
                OnClickbtnShow(null);
                break;
            default:
                break;
        }
    }


    public void SetTipsStyle()
    {


        // The handler is assigned before any button is added to the row.
        nTempBtEvent = ClickNewButtonEx;

        AddBtLis("", "", true);

        // Exactly one of lock and unlock is enabled. An unlocked gem (lock_status 0) gets lock
        // enabled, and any other value gets unlock enabled.
        if (mitem.miteminfo.lock_status == 0)
        {
            AddBtLis("锁 定", "sd", true);
            AddBtLis("取消锁定", "qxsd", false);
        }
        else
        {
            AddBtLis("锁 定", "sd", false);
            AddBtLis("取消锁定", "qxsd", true);
        }
        // Equip is enabled only when the item is usable and its subtype is not mat. An unusable
        // item gets equip disabled whatever its subtype.
        if (!ManagerTemplate<ItemManager>.instance.CanUse(mitem.itemcfg))//无论如何 先判断CanUse
        {
            AddBtLis("装 备", "zb", false);
        }
        else
        {
            if (mitem.itemcfg.subtype != (int)ItemManager.EquipType.mat)
            {
                AddBtLis("装 备", "zb", true);
            }
            else
            {
                AddBtLis("装 备", "zb", false);
            }

        }



        AddBtLis("展  示", "zs", true);

        AddBtLis("", "cj", true);
    }

    protected override void _SetTipsContent()
    {
        if (mitem != null)
        {
            // Material-subtype items get no suit, so all four suit labels are emptied rather than
            // left holding text from an earlier use of this pooled tip.
            if (mitem.itemcfg.subtype != (int)ItemManager.EquipType.mat)
            {
                Config.CfgStoneSuit stonesuitcfg = ManagerTemplate<ItemManager>.instance.GetStoneSuitCfg(mitem.itemcfg.suitId);
                UpdateSuitInfo(stonesuitcfg);
            }
            else
            {
                txtSuitProperty.text = string.Empty;
                txtSuitTitle.text = string.Empty;
                txtSuitPropertyTitle.text = string.Empty;
                txtSuitGems.text = string.Empty;
            }

            Vector3 exuseCondSize = txtTipsUseCond.printedSize;

            // The strengthen label is moved down 25 before the suit title position is derived from
            // its y.
            txtTipsStrengthenProperty.transform.localPosition += new Vector3(0f, -25f, 0f);

            // Places the suit title below the use-condition label by that label's printed height
            // plus the absolute y of the strengthen label, less 110.
            txtSuitTitle.transform.localPosition = txtTipsUseCond.transform.localPosition
                - new Vector3(0f, exuseCondSize.y+ Mathf.Abs(txtTipsStrengthenProperty.transform.localPosition.y)-60-50, 0f);

            txtSuitGems.transform.localPosition = txtSuitTitle.transform.localPosition
                - new Vector3(-40f, 25f, 0f);
            // Measured after the gem list text is set, so the property title sits below however
            // many suit members are listed, with 15 extra units of gap.
            Vector3 exSuitGemsSize = txtSuitGems.printedSize;

            txtSuitPropertyTitle.transform.localPosition = txtSuitTitle.transform.localPosition
                - new Vector3(0f, exSuitGemsSize.y + 15f, 0f);
            txtSuitProperty.transform.localPosition = txtSuitPropertyTitle.transform.localPosition
                - new Vector3(-40f, 25f, 0f);

            if (background != null)
            {
                if (mitem.itemcfg.subtype != (int)ItemManager.EquipType.mat)
                {
                    Vector3 labelsSize = txtSuitTitle.printedSize + txtSuitGems.printedSize
                        + txtSuitPropertyTitle.printedSize + txtSuitProperty.printedSize + txtTipsStrengthenProperty.printedSize;

                    // Grows the background by the summed printed heights of the suit labels and
                    // the strengthen label, less 30. For example, labels totalling 180 units add
                    // 150.
                    background.height += Mathf.RoundToInt( labelsSize.y)-30;
                }


                // The collider always follows the final background size and is centred half its
                // height below the origin, so it covers a tip that extends downward from its top.
                backgroundCollider.size = new Vector3(background.width, background.height, 3);
                backgroundCollider.center = new Vector3(0f, -background.height / 2, 0f);
            }
        }
    }

    private void UpdateSuitInfo(Config.CfgStoneSuit stonesuitcfg)
    {
        // A null suit config leaves the suit labels as they are.
        if (stonesuitcfg != null)
        {
            string alldesc = string.Empty;

            int chosencount = 0;
            int fullcount = 0;
            foreach (var id in stonesuitcfg.suitEquipList)
            {
                InvGameItem invitem = new InvGameItem(id, 0, 0);
                // A suit member counts as chosen when an item with its config id is in the
                // equipped gem list. Chosen names are yellow and the others grey, one per line.
                int index = ManagerTemplate<ItemManager>.instance.GemEquiplist.FindIndex(e=>e.itemcfg.id == id);
                if (index!=-1)
                {
                    chosencount++;
                    alldesc += "[ffff00]" + invitem.itemcfg.name + "[-]";
                }
                else
                {
                    alldesc += "[808080]" + invitem.itemcfg.name + "[-]";
                }
                alldesc += "\n";

                fullcount++;
            }
            txtSuitGems.text = alldesc;
            // For example, with 2 of 4 suit gems equipped, the title formats GEM_SUIT_TITLE with
            // "2" and "4".
            txtSuitTitle.text = "[ffff00]"+PrireLin.Managers.OTManager.instance.GetOT("GEM_SUIT_TITLE",chosencount.ToString(),fullcount.ToString());

            string propertydesc =string.Empty;

            foreach (var item in stonesuitcfg.clientSuitProperty)
            {
                // A tier is coloured once enough suit gems are equipped. With 2 equipped, a tier
                // with showNum 2 is coloured and one with showNum 4 is grey.
                if (chosencount >= item.showNum)
                {
                    propertydesc += "[d801ff]";
                }
                else
                {
                    propertydesc += "[808080]";
                }

                propertydesc += PrireLin.Managers.OTManager.instance.GetOT("GEM_SUIT_NUM", item.showNum.ToString());

                foreach (var p in item.showProperty)
                {
                    // Each entry is a career key and a text separated by '#'. Key 0 shows to every
                    // career, any other key only to the player's own career, and values[1] is
                    // appended as it is.
                    string[] values = p.Split('#');
                    if (values[0] == 0.ToString() || values[0] == PlayerManager.me.career.ToString())
                    {
                        propertydesc += values[1];
                    }
                }
                propertydesc += "\n";
            }
            txtSuitProperty.text = propertydesc;


        }
    }
}
