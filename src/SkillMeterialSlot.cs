/*
 * Storage slot used to pick items as skill materials. The locked flag follows lockMark's
 * visibility and marks the item as chosen. Clicks toggle it, sending SKILL_ADD_COST_EQUIP or
 * SKILL_UNLOAD_COST_EQUIP with the item. An unlocked strengthened item instead sends
 * SKILL_SELECT_STRENGTHEN_EQUIP with the slot itself. SentMeterial locks the slot and sends the
 * add notification for callers outside this class.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class SkillMeterialSlot : UIStorageSlot {

	public UIButton btnSkillMeterialSlot;
	public UILabel txtStrengthenLV;
	public UILabel txtItemName;
	 
	 public GameObject lockMark;
	public bool locked = false;

	protected override void _InitSlot()
	{
		Pool.GetComponent<UIEventListener>(btnSkillMeterialSlot).onClick = OnClickbtnSkillMeterialSlot;
	}

	protected override void _ResetSlotStyle()
	{
		locked = false;
		lockMark.SetActive(false);
	}

	/// <summary>
	/// Public counterpart of _ResetSlotStyle with the same effect.
	/// </summary>
	public void RestSlotStyle()
	{
		locked = false;
		lockMark.SetActive(false);
	}
	protected override void _ResetSlot()
	{
		if(txtStrengthenLV != null)
		{
			txtStrengthenLV.text = string.Empty;
		}
		
		if(txtItemName != null)
		{
			txtItemName.text = string.Empty;
		}
	}

	protected override void _UpdateSlot(InvGameItem item)
	{
		if(lockMark!= null)
		{
			// An item with isChoose set forces the lock. An unchosen item leaves an existing lock
			// in place, so only a click or a style reset clears it.
			if(item.isChoose)
			{
				locked = true;
				lockMark.SetActive(true);
			}
			else if(!locked)
			{
				lockMark.SetActive(false);
			}
		}
	
		if(txtStrengthenLV != null)
		{
			// A strengthen level of 3 shows as "+3", and 0 shows nothing.
			if(item.miteminfo.strengthen != 0)
			{
				txtStrengthenLV.text = "+" + item.miteminfo.strengthen.ToString();
			}
			else
			{
				txtStrengthenLV.text = string.Empty;
			}
				
		}
		
		if(txtItemName != null)
		{
			txtItemName.text = item.itemcfg.goodsName; 
		}
	}
	
	
	private void OnClickbtnSkillMeterialSlot(GameObject go)
	{
		InvGameItem item = observedItem;
		if(item != null)
		{
			// Unstrengthened items toggle between add and unload. A strengthened unlocked item is
			// sent for selection without locking, and a strengthened locked item is unlocked and
			// unloaded.
			if(item.miteminfo.strengthen ==0)
			{
				if(!locked)
				{
					locked = true;
					lockMark.SetActive(true);
					Facade.Instance.SendNotification("SKILL_ADD_COST_EQUIP", item);
				}
				else
				{
					locked = false;
					lockMark.SetActive(false);
					Facade.Instance.SendNotification("SKILL_UNLOAD_COST_EQUIP", item);
				}
			}else if(!locked)
			{
				Facade.Instance.SendNotification("SKILL_SELECT_STRENGTHEN_EQUIP", this);
			}else
			{
				locked = false;
				lockMark.SetActive(false);
				Facade.Instance.SendNotification("SKILL_UNLOAD_COST_EQUIP", item);
			}
		}
	}

	public void SentMeterial()
	{
		InvGameItem item = observedItem;
		if(item != null)
		{
			locked = true;
			lockMark.SetActive(true);
			Facade.Instance.SendNotification("SKILL_ADD_COST_EQUIP", observedItem);
		}
	}
}
