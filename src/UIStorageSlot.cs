/*
 * Shows the item held at one index of a UIItemStorage and keeps the slot's optional widgets in
 * step with it. UpdateSlotContent reads the item from storage: a different item reference triggers
 * a full redraw, including cooldown registration with ItemManager, the same item only refreshes
 * its count, usability and score mark, and null clears the slot through ResetSlot. Subclasses
 * customize the slot through the empty virtual hooks.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PureMVC.Patterns;

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage	storage;
	public int 				slot = 0;
	public bool				isLock = false;
	public UILabel			txtName;
	public GameObject		iconBind;
	public GameObject		iconCantUse;
	public GameObject		iconMask;
	public GameObject		iconWillEquip;
	public UIToggle			togScoreMark;
	public UISprite			spColor;
	public UILabel			txtStrengthen;
	public UILabel			txtItemLv;//物品等级	
	public UIButton			btnSlot;
	public UIButton			btnCusSlot;
	public ClonePrefab		ShowClone;
	public GameObject		tipsplace2;
	public bool				isNeedPress2;

	public CommonItemSlot mCommonItemSlot
	{
		get{ return ShowSlot; }
	}
	/// <summary>
	/// Each read casts the clone's instance and hides its name label again; null when no clone is
	/// assigned.
	/// </summary>
	CommonItemSlot	ShowSlot
	{
		get
		{
			if(ShowClone != null)
			{
				CommonItemSlot tmpSlot = (CommonItemSlot)ShowClone.instance;
				tmpSlot.txtItemName.gameObject.SetActive(false);
				return tmpSlot;
			}
			return null;
		}
	}

	InvGameItem	mSlotItem;

	public InvGameItem	slotItem
	{
		get{ return mSlotItem; }
	}

	/// <summary>
	/// 0 for an empty slot.
	/// </summary>
	public long	itemid
	{
		get
		{
			InvGameItem item = mSlotItem;
			return item == null ? 0 : item.miteminfo.id;
		}
	}

	/// <summary>
	/// The slot field is the index into storage; with no storage the slot observes nothing.
	/// </summary>
	protected override InvGameItem	observedItem
	{
		get { return storage != null ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Without a storage the item is handed back unchanged.
	/// </summary>
	protected override InvGameItem	Replace(InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}

	/// <summary>
	/// Clears every widget so the slot starts empty before any item is shown.
	/// </summary>
	void Awake()
	{	
		ResetSlot();
	}
	
	// Use this for initialization
	void Start ()
	{
		if (btnSlot != null)
		{
			Pool.GetComponent<UIEventListener>(btnSlot).onClick = OnClickbtnSlot;
		}
		if(btnCusSlot != null)
		{
			Pool.GetComponent<UIEventListener>(btnCusSlot).onClick = OnClickbtnCusSlot;
		}
		// The clone's own click goes to the same custom handler as btnCusSlot.
		if(ShowSlot != null)
		{
			ShowSlot.OnClickCommonItemSlot = OnClickbtnCusSlot;
		}
		_InitSlot();
		// isNeedPress2 is copied into the clone on each full redraw, so it is cleared on start and
		// on disable.
		isNeedPress2		= false;
	}
	
	void OnDisable()
	{
		isNeedPress2		= false;
	}
	
	protected	virtual	void OnClickbtnCusSlot(GameObject go)
	{
		
	}
	
	protected	virtual	void	_InitSlot()
	{
	}
	
	protected	virtual	void _ResetSlot()
	{
		
	}
		
	protected	virtual	void	_ResetSlotStyle()
	{
		
	}
	
	protected virtual void	_UpdateSlot(InvGameItem item)
	{
	}
	
	void	refreshSlot(params object[] args)
	{
		UpdateSlotContent();
	}
	
	public	void	UpdateSlotContent()
	{
		InvGameItem item = observedItem;
		UpdateSlotContent(item);
	}
	
	public	void	UpdateSlotContent(InvGameItem item)
	{
		// Lock, mask and subclass style are reset on every call, before the item comparison.
		isLock=false;
		if(iconMask!=null)
		{
			iconMask.SetActive(false);
		}
		_ResetSlotStyle();
		// The comparison is by reference, so a changed count on the same object takes the lighter
		// branch below.
		if (mSlotItem != item)
		{
			mSlotItem = item;
			if (mSlotItem != null)
			{
				// The icon is only loaded while the slot is active in the hierarchy.
				if(icon != null && gameObject.activeInHierarchy)
					ManagerTemplate<AniResManager>.instance.SetItemIcon(icon, mSlotItem.itemcfg.icon);
				if(spColor != null)
				{
					UpdateSlotColor();
				}
				if (numberLabel != null)
				{
					UpdateSlotNum();
				}
				if (txtName != null)
					txtName.text = mSlotItem.itemcfg.goodsName;
				if (iconBind != null)
				{
					UpdateSlotBindStatus();
				}
				if(iconCantUse != null)
				{
					UpdateUseStatus();
				}
				if(txtStrengthen != null)
				{
					UpdateEquipStrengthen();
				}
				if(txtItemLv != null)
				{
					UpdateSlotLv();
				}
				if(togScoreMark != null)
				{
					UpdateEquipCompareScore();
				}
				if(ShowSlot != null)
				{
					ShowSlot.isNeedPress = isNeedPress2;
					if(tipsplace2 != null)
					{
						ShowSlot.tipsPlace = tipsplace2;
					}
					ShowSlot.UpdateCommonItemSlot(mSlotItem, false, false, false);
					ShowSlot.txtItemName.gameObject.SetActive(false);
					// Items with a cooldown register the clone with ItemManager.ItemIsCD: when the
					// clone has a cooldown sprite it is blanked and null entries are pruned, the
					// clone is added once, and each matching cooldown record is applied through
					// _CdControl.
					if(item.itemcfg.cd>0)
					{
						if(ShowSlot.spItemCd!=null)
						{
							ShowSlot.spItemCd.spriteName=string.Empty;
							ManagerTemplate<ItemManager>.instance.ItemIsCD.RemoveAll(s => s == null || s.Item == null);
						}
						// n becomes 1 when the clone is already listed, which prevents a duplicate
						// entry.
						int n=0;
						foreach(CommonItemSlot slot in ManagerTemplate<ItemManager>.instance.ItemIsCD)
						{
							if(slot==ShowSlot)
							{
								n=n+1;
								break;
							}
						}
						if(n==0)
						{
							ManagerTemplate<ItemManager>.instance.ItemIsCD.Add(ShowSlot);
						}
						if(ManagerTemplate<ItemManager>.instance.goodscdinfo!=null)
						{
							foreach(GoodsUseCd cds in ManagerTemplate<ItemManager>.instance.goodscdinfo)
							{
								if(ShowSlot.Item.itemcfg.id==cds.cfg_id)
								{
									ManagerTemplate<ItemManager>.instance._CdControl(ShowSlot,cds);
								}
							}
						}
					}
				}
				_UpdateSlot(mSlotItem);
			}
			else
			{
				ResetSlot();
			}			
		}
		else if (mSlotItem != null)
		{
			// Same item as before: only the values that can change without a new item are
			// refreshed.
			if (numberLabel != null)
			{
				UpdateSlotNum();
			}
			if(iconCantUse != null)
			{
				UpdateUseStatus();
			}
			if(togScoreMark != null)
			{
				UpdateEquipCompareScore();
			}
		}
	}
	
	/// <summary>
	/// 颜色
	/// </summary>
	void	UpdateSlotColor()
	{
		spColor.gameObject.SetActive(true);
		spColor.spriteName = mSlotItem.colorsprite;
		spColor.MakePixelPerfect();
	}
	/// <summary>
	/// 数量
	/// </summary>
	void	UpdateSlotNum()
	{
		// Stacks of one or fewer show no number.
		if(mSlotItem.total > 1)
		{
			numberLabel.text = "[00ff00]"+mSlotItem.total.ToString();
		}
		else
		{
			numberLabel.text = string.Empty;
		}
	}
	/// <summary>
	/// 绑定状态
	/// </summary>
	void	UpdateSlotBindStatus()
	{
		if(mSlotItem.miteminfo.bind == 1)
		{
			iconBind.SetActive(true);
		}
		else
		{
			iconBind.SetActive(false);
		}
	}
	/// <summary>
	/// 使用状态
	/// </summary>
	void	UpdateUseStatus()
	{
		// An unusable item shows the will-equip marker instead of the can't-use one when it can
		// still be equipped and that marker exists.
		if(ManagerTemplate<ItemManager>.instance.CanUse(mSlotItem.itemcfg))
		{
			iconCantUse.SetActive(false);
			if(iconWillEquip != null)
				iconWillEquip.SetActive(false);
		}
		else
		{
			if(iconWillEquip != null)
			{
				if(ManagerTemplate<ItemManager>.instance.CanEquip(mSlotItem.itemcfg))
				{
					iconWillEquip.SetActive(true);
				}
				else
				{
					iconCantUse.SetActive(true);
				}
			}
			else
			{
				iconCantUse.SetActive(true);
			}
		}
	}
	/// <summary>
	/// 装备强化
	/// </summary>
	void	UpdateEquipStrengthen()
	{
		// Items with no server record keep whatever text is already there.
		if(mSlotItem.miteminfo != null)
		{
			if(mSlotItem.miteminfo.strengthen > 0)
			{
				txtStrengthen.text = "[b]+" + mSlotItem.miteminfo.strengthen.ToString();
			}
			else
			{
				txtStrengthen.text = string.Empty;
			}
		}
	}
	/// <summary>
	/// 装备等级
	/// </summary>
	void UpdateSlotLv()
	{
		if(mSlotItem != null && txtItemLv != null)
		{
			txtItemLv.text = string.Empty;
			// Only this subtype shows a level, colored by ItemManager's color code for the item.
			if(mSlotItem.itemcfg.subtype == 916)  // 阵法
			{
				string colorstr = ManagerTemplate<ItemManager>.instance.GetColorCode(mSlotItem.itemcfg);
				txtItemLv.text = "["+colorstr+"]lv"+mSlotItem.itemcfg.level.ToString()+"[-]";
			}
			else
			{
				txtItemLv.text = string.Empty;
			}
		}		
	}
	
	/// <summary>
	/// 装备评分
	/// </summary>
	void UpdateEquipCompareScore()
	{
		if(mSlotItem.itemcfg.type != (int)GoodsType.EQUIPMENT_TYPE && mSlotItem.itemcfg.type != (int)GoodsType.FAIRY_FORMATION_TYPE)
		{
			togScoreMark.gameObject.SetActive(false);
		}
		else
		{
			if(ManagerTemplate<ItemManager>.instance.CanEquip(mSlotItem.itemcfg))
			{
				togScoreMark.gameObject.SetActive(true);
				// A result of 0 hides the mark, 1 turns the toggle on and -1 off; any other value
				// leaves it shown with its old state.
				int compare = ManagerTemplate<ItemManager>.instance.GreaterThanEquip(mSlotItem);
				
				switch(compare)
				{
				case 0:
					togScoreMark.gameObject.SetActive(false);
					break;
				case 1:
					togScoreMark.value=true;
					break;
				case -1:
					togScoreMark.value=false;
					break;				
				}
			}
			else
			{
				togScoreMark.gameObject.SetActive(false);
			}
		}
	}	
	
	public void	ResetSlot()
	{
		// Clearing mSlotItem makes the next UpdateSlotContent with an item take the full redraw
		// path.
		mSlotItem=null;
		if (icon != null)
		{
			icon.spriteName = string.Empty;
		}
		if (numberLabel != null)	numberLabel.text=string.Empty;
		if (txtName != null)		txtName.gameObject.SetActive(false);
		if(iconBind != null)		iconBind.SetActive(false);
		if(iconCantUse != null)		iconCantUse.SetActive(false);
		if(iconWillEquip != null)	iconWillEquip.SetActive(false);
		if(togScoreMark != null)	togScoreMark.gameObject.SetActive(false);
		if(spColor != null)			spColor.gameObject.SetActive(false);
		if(txtStrengthen != null)	txtStrengthen.text=string.Empty;
		if(txtItemLv != null) 		txtItemLv.text = string.Empty;
		if(ShowSlot != null)
		{
			ShowSlot.ResetSlotStyle();
			ShowSlot.border.gameObject.SetActive(false);
		}
		// The subclass hook runs last, after all shared widgets are cleared.
		_ResetSlot();
	}
	
	void	OnClickbtnSlot(GameObject go)
	{
		// Clicks do nothing unless the storage is in Setting mode.
		if (storage.mode == UIItemStorage.StorageMode.Setting)
			SettingBackpack();
	}
	
	void	SettingBackpack()
	{
		if(mSlotItem != null)
		{
			// The selection is broadcast through the PureMVC facade as SELECT_ITEM with the item
			// as body.
			Facade.Instance.SendNotification("SELECT_ITEM",mSlotItem);
		}
	}
}
