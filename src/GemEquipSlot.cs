/*
 * Shows one equipped gem in a slot widget, with its icon, colour, name and "+level" label. A click
 * becomes a notification that either selects the shown gem or clears the gem info panel.
 * UpdateSlotContent and ClearSlot keep mEquipItem and the labels in step, and UpdateSlotStyle
 * enables the button according to isLock.
 */
using UnityEngine;

public class GemEquipSlot : MonoBehaviour {

    public GemEquip equipment;
    public InvGameItem.Slot slot;

    private InvGameItem mEquipItem;
    public InvGameItem EquipGem
    {
        get {
            return mEquipItem;
        }
    }
	public UISprite icon;
    public UISprite spGemColor;
	public UIButton slotbutton;
    public UILabel itemlv;
    public UILabel itemname;

    public UIToggle togSlot;
    public UIToggle togCancel;

    public int slotplace;
	public InvGameItem slotitem;

    void Start()
    {
        // The click handler is wired once, on a listener obtained from Pool for the slot button.
        Pool.GetComponent<UIEventListener>(slotbutton).onClick = OnChooseEquipGem;
    }

	public void UpdateSlotContent(InvGameItem item){
        // Comparison is by reference, so passing the same item again changes nothing on screen,
        // even if its fields changed since the last call.
        if (mEquipItem != item)
        {
            mEquipItem = item;
            if (mEquipItem != null)
            {
                if (icon != null)
                {
                    ManagerTemplate<AniResManager>.instance.SetItemIcon(icon, item.itemcfg.icon);
                }

                if (spGemColor != null)
                {
                    spGemColor.gameObject.SetActive(true);
                    spGemColor.color = item.color;
                }

                itemname.text = mEquipItem.itemcfg.goodsName;
                // Level 0 shows no label, while level 3 shows "+3".
                if (mEquipItem.miteminfo.stone_lv != 0)
                {
                    itemlv.text = "+" + mEquipItem.miteminfo.stone_lv;
                }
                else
                {
                    itemlv.text = string.Empty;
                }
            }
            else {
                if (icon != null)
                {
                    icon.spriteName = string.Empty;
                }

                if (spGemColor != null)
                {
                    spGemColor.gameObject.SetActive(false);
                }

                itemname.text = string.Empty;
                itemlv.text = string.Empty;
            }
        }
        
    }

    /// <summary>
    /// 清空ui上的宝石图标/描述信息
    /// </summary>
    public void ClearSlot()
    {
        if (icon != null)
        {
            icon.spriteName = string.Empty;
        }

        if (spGemColor != null)
        {
            spGemColor.gameObject.SetActive(false);
        }

        itemname.text = string.Empty;
        itemlv.text = string.Empty;

        // Unlike UpdateSlotContent(null), this clears the widgets even when no item is set, then
        // drops the item so that any later non-null item passes the change check and refreshes.
        mEquipItem = null;
    }

    /// <summary>
    /// 设置目标宝石
    /// </summary>
    /// <param name="go"></param>
    private void OnChooseEquipGem(GameObject go)
    {
        // An empty slot sends the clear notification instead, so the detail panel does not keep
        // showing a previous gem.
        if (mEquipItem != null)
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CHOOSE_EQUIP_GEM", mEquipItem);
        }
        else {
            PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CLEAR_GEM_INFO");
        }
    }

    private void UnequipGem(GameObject go)
    {
        if (!isLock)
        {
            NetProtocol.GoodsUnloadEquipReq req = new NetProtocol.GoodsUnloadEquipReq();
            req.id = slotitem.miteminfo.id;
            PureMVC.Patterns.Facade.Instance.SendNotification(BackPackCommand.NAME, req, "UNLOAD_EQUIPMENT");
        }
    }

    /// <summary>
    /// Starts true, so UpdateSlotStyle disables the slot button until this flag is set to false.
    /// </summary>
    public bool isLock = true;
    public GameObject lockmask;
    
    public void UpdateSlotStyle(){
        if (isLock)
        {
            slotbutton.isEnabled = false;
        }
        else {
            slotbutton.isEnabled = true;
        }
    }

}
