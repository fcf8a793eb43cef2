/*
 * One gem slot in the storage grid, with three click behaviours. In EatMode a click toggles
 * whether an unlocked gem is picked for eating; this is tracked in willBeEat and shown by
 * cancelMark. In SoldMode a click only reports the gem. Otherwise the click also shows the check
 * toggle. SoldGem marks a gem as queued for sale through iconMask, and _ResetSlotStyle clears both
 * marks.
 */
using UnityEngine;

public class GemStorageSlot : UIStorageSlot 
{
    public UIButton btnGemStorageSlot;
    public UILabel txtGemName;
    public UILabel txtGemLV;
    public bool EatMode = false;
    public bool SoldMode = false;
    public GameObject cancelMark;
    public GameObject lockMark;
    public UISprite spGemColor;
    public UIToggle togCheck;
    protected override void _InitSlot()
    {
        Pool.GetComponent<UIEventListener>(btnGemStorageSlot).onClick = OnClickbtnGemStorageSlot;
    }

    private bool willBeEat = false;

    private bool willSold = false;

    /// <summary>
    /// The flag is set even when cancelMark is not assigned, so the click toggle below still
    /// alternates correctly without the mark.
    /// </summary>
    public void EatGem(bool eatstatus)
    {
        willBeEat = eatstatus;
        if (cancelMark != null)
        {
            if (willBeEat)
            {
                cancelMark.SetActive(true);
            }
            else
            {
                cancelMark.SetActive(false);
            }
        }
    }

    public void SoldGem(bool soldstatus)
    {
        willSold = soldstatus;
        if (iconMask != null)
        {
            if (willSold)
            {
                iconMask.SetActive(true);
            }
            else
            {
                iconMask.SetActive(false);
            }
        }
    }

    void OnClickbtnGemStorageSlot(GameObject go)
    {
        if (slotItem != null)
        {
            DaltaVo.Log("------  Check ScoreMark ------", string.Empty);

            // The comparison result is only written to the log and does not change what the click
            // does.
            int compareresult = ManagerTemplate<ItemManager>.instance.GreaterThanEquip(slotItem);


            DaltaVo.Log("------ compare ------" + compareresult, string.Empty);

            if (EatMode)
            {
                // Locked gems (non-zero lock_status) cannot be chosen for eating. Tip 223 is shown
                // instead and willBeEat stays as it was.
                if (slotItem.miteminfo.lock_status == 0)
                {
                    // The first click marks the gem and sends GEM_CHOOSE_STORAGE_GEM, and a second
                    // click unmarks it and sends GEM_PUT_EAT_GEM_BACK, so the mark and the
                    // receiver's selection change together.
                    if (!willBeEat)
                    {
                        EatGem(true);
                        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CHOOSE_STORAGE_GEM", slotItem);
                    }
                    else
                    {
                        EatGem(false);
                        PureMVC.Patterns.Facade.Instance.SendNotification("GEM_PUT_EAT_GEM_BACK", slotItem);
                    }
                }
                else
                {
                    TipsManager.ShowTip(223);
                }

            }
            else if (SoldMode)
            {
                // The sale choice is reported without touching willSold; that mark is set
                // separately through SoldGem.
                PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CHOOSE_STORAGE_GEM", slotItem);
            }
            else
            {
                // The check toggle is shown only in this plain mode. GemStorage.Fill hides and
                // unchecks it on every slot when a page is refilled.
                togCheck.value = true;
                togCheck.gameObject.SetActive(true);
                PureMVC.Patterns.Facade.Instance.SendNotification("GEM_CHOOSE_STORAGE_GEM", slotItem);
            }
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
                spGemColor.color = item.color;
                spGemColor.gameObject.SetActive(true);
            }
        }
    }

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

    /// <summary>
    /// Clears the eat and sell flags together with their marks, so a reused slot starts unselected.
    /// </summary>
    protected override void _ResetSlotStyle()
    {
        willBeEat = false;

        if (cancelMark != null)
        {
            cancelMark.SetActive(false);
        }
        
        willSold = false;

        if (iconMask != null)
        {
            iconMask.SetActive(false);
        }
    }
}
