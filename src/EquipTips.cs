/*
 * Shows an equipment tip from a pooled prefab and wires up two buttons. One button posts the
 * item's identity to chat through a PureMVC notification, and the other sends an unload request
 * for the item. The static ShowTips stores the item before the content is built, so both handlers
 * can read mitem. _OnShowTips subscribes to the TOUCH_UI event and _OnRemoveTips unsubscribes it,
 * so the two must stay paired. A touch on an object tagged equiptips closes the tip, but only if
 * an object named Equipment was found when the tip was shown.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;
public class EquipTips : Tips
{
    InvGameItem mitem;

    public InvEquipment equipment;
    GameObject EquipStorage;
    public GameObject btnGroup;
    public UIButton btnShow;
    public UIButton btnUnload;


    protected override void _OnShowTips()
    {
        // This is looked up each time the tip shows, and _RemoveTips only clears the tip when this
        // lookup found an object.
        EquipStorage = GameObject.Find("Equipment");
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips, false, false);

        Pool.GetComponent<UIEventListener>(btnShow).onClick = OnClickbtnShow;
        Pool.GetComponent<UIEventListener>(btnUnload).onClick = OnClickbtnUnload;

    }

    void OnClickbtnShow(GameObject go)
    {
        ChatShowGoods goods = new ChatShowGoods();
        goods.goodId = mitem.miteminfo.id;
        goods.goodcfgId = mitem.miteminfo.goods_id;
        goods.goodName = mitem.itemcfg.name;
        goods.showName = mitem.itemcfg.goodsName;
        goods.isbind = mitem.miteminfo.bind;
        Facade.Instance.SendNotification("CHAT_SHOW_GOODS", goods);
        this.ClearTips();
    }

    void OnClickbtnUnload(GameObject go)
    {
        // A full backpack stops the request before anything is sent and leaves the tip open,
        // because the return skips ClearTips.
        if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
        {
            TipsManager.ShowTip(201);
            return;
        }
        // Mount equipment goes to the mount command with the id cast to int. Every other type goes
        // to the backpack command with the id as it stands.
        if (mitem.itemcfg.type == (int)ItemManager.ITEM_TYPE.ITEM_MOUNTEQUIP)
        {
            MountTakeOffEquipReq data = new MountTakeOffEquipReq();
            data.goods_id = (int)mitem.miteminfo.id;
            Facade.Instance.SendNotification(NewMountEquipCommand.NAME, data, "TAKE_OFF_MOUNT_EQUIP");
        }
        else
        {
            GoodsUnloadEquipReq data = new GoodsUnloadEquipReq();
            data.id = mitem.miteminfo.id;
            Facade.Instance.SendNotification(BackPackCommand.NAME, data, "UNLOAD_EQUIPMENT");
        }
        this.ClearTips();
    }

    protected override void _OnRemoveTips()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips);
    }



    protected override void _RemoveTips(params object[] args)
    {
        TouchedObject touch = args[0] as TouchedObject;
        if (touch.touchTarget.tag == "equiptips")
        {
            if (EquipStorage != null)
            {
                ClearTips();
            }
        }

    }


    public static EquipTips ShowTips(InvGameItem item, Transform place, int isRoleEquip = -1, bool isActive = false, GemstoneColumnInfo stone = null)
    {
        GameObject go = Pool.Get("UI/Prefab/Backpack/EquipTip", place);
        EquipTips tips = go.GetComponent<EquipTips>();
        tips.mitem = item;
        TipsContent content = FormatTipsContent(item, isRoleEquip, isActive, stone);
        tips.ShowTipsContent(content, stone);
        // Raises the tip by half its background height, so a 400-high background puts it at y =
        // 200.
        go.transform.localPosition = new Vector3(0, tips.background.height / 2, 0);

        return tips;
    }

    protected override void _SetTipsStyle()
    {
        SetTipsStyle();
    }
    public void SetTipsStyle()
    {
        if (btnGroup != null)
        {
            // Places the button group 10 left of the background's right half-width and 50 below
            // its lower half-height. For example, width 300 and height 400 give (140, -250).
            btnGroup.transform.localPosition = new Vector3(background.width * 0.5f - 10, -background.height * 0.5f - 50, 0);
        }

    }

}
