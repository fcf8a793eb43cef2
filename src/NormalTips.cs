/*
 * Shows a pooled item tooltip for an item, an id, or an item id with a strengthen level, and
 * clears it on UI touches. The listener added in _OnShowTips clears only when the touched object
 * is tagged itemtips. The one CloseTipe adds clears on any touch and is removed, with its flag
 * reset, in OnDisable. The strengthen overload builds a goods record whose bonus properties are
 * scaled from the item's configured properties.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;

public class NormalTips : Tips
{
    private static float offset = 8;

    public GameObject markEquip;

    public UIButton nCloseTipe;
    private bool isAddEvent;

    /// <summary>
    /// The listener is added once while shown. It is removed in OnDisable, and isAddEvent is reset
    /// there.
    /// </summary>
    public void CloseTipe()
    {
        // The flag stops repeated calls from registering the listener twice.
        if (!isAddEvent)
        {
            EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", _RemoveTipsFu, false, false);
            isAddEvent = true;
        }
        nCloseTipe.isEnabled = false;
    }

    void OnDisable()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", _RemoveTipsFu);
        isAddEvent = false;
    }

    void _RemoveTipsFu(params object[] args)
    {
        ClearTips();
    }

    /// <summary>
    /// 当提示出来一定时间后
    /// </summary>
    protected override void _OnShowTips()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips, false, false);
    }

    protected override void _OnRemoveTips()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", _RemoveTips);
    }
    /// <summary>
    /// 清除提示
    /// </summary>
    protected override void _RemoveTips(params object[] args)
    {

        // args[0] is expected to be a TouchedObject.
        var t = args[0] as TouchedObject;
        if (t.touchTarget.tag == "itemtips")
        {
            ClearTips();
        }
    }


    public static NormalTips ShowTips(long id, Transform place)
    {
        var invItem = new InvGameItem(id, 0, 0);

        return ShowTips(invItem, place);
    }

    public static NormalTips ShowTips(InvGameItem item, Transform place, bool isCompare = false, int isRoleEquip = -1, bool isActive = false, NetProtocol.GemstoneColumnInfo stone = null)
    {
        // A null place falls back to the main menu's default tips place.
        if (place == null)
        {
            place = ManagerTemplate<UIManager>.instance.MainMenuUI.defaultTipsPlace.transform;
        }

        // The tip is lifted by half its background height only after ShowTipsContent has set that
        // height.
        GameObject obj = Pool.Get("UI/Prefab/Backpack/NormalTip", place);
        NormalTips tips = obj.GetComponent<NormalTips>();
        TipsContent content = FormatTipsContent(item, isRoleEquip, isActive, stone);

        tips.ShowTipsContent(content, stone);
        obj.transform.localPosition = new Vector3(0, tips.background.height / 2, 0);

        // Compare tips show the equipped marker, moved 190 down from its current position.
        if (isCompare)
        {
            tips.markEquip.SetActive(true);
            float h = tips.background.height;
            tips.markEquip.transform.localPosition = tips.markEquip.transform.localPosition - new Vector3(0, 190, 0);
        }


        return tips;
    }

    public void SetmarkEquipActive()
    {
        markEquip.SetActive(true);
        float h = background.height;
        markEquip.transform.localPosition = markEquip.transform.localPosition - new Vector3(0, 190, 0);
    }

    public static NormalTips ShowTips(int id, byte strength, Transform place)
    {
        // Builds a goods record with the given strengthen level and the config's bind flag.
        var config = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(id);

        var good_info = new NetProtocol.GoodsInfoList();
        good_info.goods_id = id;
        good_info.id = 10001;
        good_info.strengthen = strength;
        good_info.bind = (short)config.bind;

        var smeltDes = ManagerTemplate<CraftManager>.instance.GetStrengthenConfig(strength);
        var smelt_info = new List<NetProtocol.GoodsPropertyList>();

        // With a strengthen config, each configured property adds a bonus of its value times
        // extraProperty percent, rounded up; 25 at 10 percent gives ceil(2.5) = 3. Property type
        // strings are parsed into the enum, so a name not in it throws. Without a config the
        // record gets no property list.
        if (smeltDes != null)
        {
            for (int i = 0; i < config.equipAttr.addProperty.Count; ++i)
            {
                if (smeltDes.extraProperty > 0)
                {
                    var temp = new NetProtocol.GoodsPropertyList();
                    var tt = (PlayerProperty.IntPropertyUpdateType)System.Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType), config.equipAttr.addProperty[i].propertyType);
                    temp.key = (byte)tt;
                    temp.value = (long)System.Math.Ceiling(config.equipAttr.addProperty[i].propertyValue * (smeltDes.extraProperty / 100f));
                    smelt_info.Add(temp);
                }
            }

            good_info.property_list = smelt_info.ToArray();
        }


        var invItem = new InvGameItem(good_info);
        return ShowTips(invItem, place);
    }
}
