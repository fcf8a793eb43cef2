/*
 * Displays one gem in the quick-sell grid with its name, lock mark, level and colour. Clicking a
 * filled slot sends GEM_PUT_SOLD_ITEM_BACK with that item, so it can be taken back out of the sell
 * list.
 */
using UnityEngine;

public class GemSoldSlot : UIStorageSlot 
{
    public UIButton btnGemStorageSlot;
    public UILabel txtGemName;
    public UILabel txtGemLV;
    
    public GameObject cancelMark;
    public GameObject lockMark;

    public UISprite spGemColor;

    public UIToggle togCheck;

    protected override void _InitSlot()
    {
        Pool.GetComponent<UIEventListener>(btnGemStorageSlot).onClick = OnClickbtnGemStorageSlot;
    }

    void OnClickbtnGemStorageSlot(GameObject go)
    {
        // Empty slots ignore clicks, so the notification never carries a null item.
        if (observedItem != null)
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("GEM_PUT_SOLD_ITEM_BACK",observedItem);
        }
    }

    /// <summary>
    /// Each widget is null-checked, so the slot works with any subset of these widgets assigned.
    /// </summary>
    protected override void _ResetSlot()
    {
        if (txtGemName != null)
        {
            txtGemName.text = string.Empty;
        }

        if (lockMark != null)
        {
            lockMark.SetActive(false);
        }
        
        if (txtGemLV != null)
        {
            txtGemLV.text = string.Empty;
        }

        if (spGemColor != null)
        {
            spGemColor.gameObject.SetActive(false);
        }

    }

    protected override void _UpdateSlot(InvGameItem item)
    {
        if (item != null)
        {
            if (txtGemName != null)
            {
                txtGemName.text = item.itemcfg.goodsName;
            }

            if (lockMark != null)
            {
                // Any non-zero lock_status counts as locked and shows the mark.
                if (item.miteminfo.lock_status == 0)
                {
                    lockMark.SetActive(false);
                }
                else
                {
                    lockMark.SetActive(true);
                }
            }

            if (txtGemLV != null)
            {
                // Only positive levels show, as "+" and the number. Zero or below leaves the label
                // empty.
                if (item.miteminfo.stone_lv > 0)
                {
                    txtGemLV.text = "+"+item.miteminfo.stone_lv.ToString();
                }
                else
                {
                    txtGemLV.text = string.Empty;
                }
            }

            if (spGemColor != null)
            {
                spGemColor.gameObject.SetActive(true);
                spGemColor.color = item.color;
            }
        }
    }
}
