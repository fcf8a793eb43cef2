/*
 * Shows one equipment slot of an InvEquipment and reacts to clicks on it. observedItem reads this
 * slot's item from equipment. refreshSlot redraws the icon, name, level, bind mark, quality colour
 * and strengthen effects only when that item reference changes, and it always ends by updating the
 * insure marker. Awake subscribes refreshSlot, UpdateStonePos and UpdateInsureInfo to global
 * events and OnDestroy removes them, while Start wires the slot button and draws the first state.
 * A click either forwards the slot to an open StonePanel or opens a tips popup whose buttons route
 * through ClickTipsBt to unload or chat-show requests.
 */
using System;
using UnityEngine;

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvGameItem.Slot slot;

	/// <summary>
	/// Last item drawn by refreshSlot, compared by reference with observedItem so an unchanged slot
	/// skips redrawing; null means the empty look was shown last or nothing has been drawn yet.
	/// </summary>
	InvGameItem mEquipItem;

	public UILabel txtEquipName = null;
	public UIButton btnSlot = null;
	public GameObject slotname = null;
	public UISprite spColor = null;
	public UILabel txtStrengthenLV;
	/// <summary>
	/// Strengthen effects: the Six one shows for strengthen 6 to 9 and the Ten one for 10 and
	/// above; refreshSlot turns both off in every other case.
	/// </summary>
	public ClonePrefab nItemEffectSix = null,nItemEffectTen = null;
	public UILabel equLV;
	public UISprite nToubaoSp, nStonePosSp, nBindSp;

	protected override InvGameItem observedItem
	{
		get
		{
			// Null when no equipment is assigned, which refreshSlot treats the same as an empty
			// slot.
			return equipment != null ? equipment.GetItem(slot) : null;
		}
	}

	protected override InvGameItem Replace(InvGameItem item)
	{
		// Without an equipment the incoming item is handed straight back, so nothing is stored.
		return equipment != null ? equipment.Replace(slot, item) : item;
	}

	void Awake()
	{
		// The icon is cleared here because refreshSlot draws nothing when the slot starts empty,
		// since its cached item and the observed item are then both null.
		if (icon != null) icon.spriteName = string.Empty;

		if(equLV != null) equLV.text = string.Empty;
        if(nBindSp != null) nBindSp.gameObject.SetActive(false);

		// Each subscription here has a matching removal in OnDestroy, so adding an event needs
		// both.
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "EQUIPSLOT_UPDATE", new PrireLin.Managers.EventListener(refreshSlot));
		PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "STONE_POS", new PrireLin.Managers.EventListener(UpdateStonePos));
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "CHECK_OTHER_INSURE", new PrireLin.Managers.EventListener(UpdateInsureInfo));
	}

	void Start()
	{
		if (nStonePosSp != null) {
			nStonePosSp.gameObject.SetActive(false);
		}

		if(btnSlot != null)
		{
			Pool.GetComponent<UIEventListener>(btnSlot).onClick = OnClickbtnSlot;
		}
		// Draws the initial state once the button is wired.
		refreshSlot();
	}

	void OnDestroy()
	{
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "EQUIPSLOT_UPDATE", new PrireLin.Managers.EventListener(refreshSlot));
		PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "STONE_POS", new PrireLin.Managers.EventListener(UpdateStonePos));
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "CHECK_OTHER_INSURE", new PrireLin.Managers.EventListener(UpdateInsureInfo));
    }

	/// <summary>
	/// args[0] must hold a boxed int slot id; only the slot whose InvGameItem.Slot value matches
	/// shows the stone marker, so one event lights a single slot and hides the rest.
	/// </summary>
	void UpdateStonePos(params object[] args) {
		int type = (int)args [0];
		if (type == (int)this.slot) {
			if (nStonePosSp != null) {
				nStonePosSp.gameObject.SetActive(true);
			}
		} else {
			if (nStonePosSp != null) {
				nStonePosSp.gameObject.SetActive(false);
			}
		}
	}

    void UpdateInsureInfo(params object[] args)
    {
        // Requires equipment to be assigned. The marker is made visible whenever it exists and
        // only its sprite varies: a positive time from ItemManager picks TB_TB_02, while zero or
        // below picks TB_TB_03.
        int time = ManagerTemplate<ItemManager>.instance.InsureRoleinfo(slot, equipment.isMyEquipment);
        if(nToubaoSp != null)
        {
            nToubaoSp.gameObject.SetActive(true);
            if (time > 0)
            {
                nToubaoSp.spriteName = "TB_TB_02";
            }
            else
            {
                nToubaoSp.spriteName = "TB_TB_03";
            }
        }

    }

	/// <summary>
	/// args is ignored, so this serves both as an event listener and as a direct call; any change
	/// of reference, including to or from null, redraws the slot.
	/// </summary>
	void refreshSlot(params object[] args)
	{
		InvGameItem item = observedItem;
		if (mEquipItem != item)
		{
			mEquipItem = item;
			if (mEquipItem != null)
			{
				if(icon != null)
				{
					ManagerTemplate<AniResManager>.instance.SetItemIcon(icon, mEquipItem.itemcfg.icon);
				}
				if(txtEquipName != null)
				{
					txtEquipName.text = mEquipItem.itemcfg.goodsName;
				}
                if (nBindSp != null)
                {
                    // A bind value of 1 shows the bind sprite, and any other value hides it.
                    nBindSp.gameObject.SetActive(mEquipItem.miteminfo.bind == 1);
                }

				if(slotname != null)
				{
					slotname.SetActive(false);
				}
				if(spColor != null)
				{
					UpdateSlotColor();
				}
				if(equLV != null)
				{
					// NGUI colour markup wraps the level, e.g. level 40 gives [fff000]Lv 40[-].
					equLV.text = "[fff000]Lv " + mEquipItem.itemcfg.level +"[-]";
				}
				if(txtStrengthenLV != null)
				{
					// Examples: strengthen 7 shows +7 with the Six effect, 5 shows +5 with no
					// effect, and 12 shows +12 with the Ten effect; zero or below clears the label
					// and both effects.
					if(mEquipItem.miteminfo.strengthen > 0)
					{
						txtStrengthenLV.text = "[b]+" + mEquipItem.miteminfo.strengthen.ToString();
                        if (mEquipItem.miteminfo.strengthen > 5 && mEquipItem.miteminfo.strengthen < 10)
                        {
                            if (nItemEffectSix != null)
                                nItemEffectSix.SetActive(true);
                            if (nItemEffectTen != null)
                                nItemEffectTen.SetActive(false);
                        }
                        else if (mEquipItem.miteminfo.strengthen >= 10)
                        {
                            if (nItemEffectSix != null)
                                nItemEffectSix.SetActive(false);
                            if (nItemEffectTen != null)
                                nItemEffectTen.SetActive(true);
                        }
                        else
                        {
                            if (nItemEffectSix != null)
                                nItemEffectSix.SetActive(false);
                            if (nItemEffectTen != null)
                                nItemEffectTen.SetActive(false);
                        }
					}
					else
					{
						txtStrengthenLV.text = string.Empty;
						if (nItemEffectSix != null)
							nItemEffectSix.SetActive(false);
						if (nItemEffectTen != null)
							nItemEffectTen.SetActive(false);
					}
				}
			}
			else
			{
				// Empty slot: the slot name placeholder comes back and everything item-specific is
				// hidden.
				if (icon != null) icon.spriteName = string.Empty;
				if (slotname != null) slotname.SetActive(true);
				if (spColor != null) spColor.gameObject.SetActive(false);
				if(txtStrengthenLV != null) txtStrengthenLV.text = string.Empty;
				if(equLV != null) equLV.text = string.Empty;
                if (nBindSp != null) nBindSp.gameObject.SetActive(false);

				if (nItemEffectSix != null)
					nItemEffectSix.SetActive(false);
				if (nItemEffectTen != null)
					nItemEffectTen.SetActive(false);
			}
		}
        // Runs even when the item did not change, so the insure marker follows ItemManager on
        // every EQUIPSLOT_UPDATE.
        UpdateInsureInfo();
	}

	/// <summary>
	/// Called only when mEquipItem and spColor are both non-null.
	/// </summary>
	void UpdateSlotColor()
	{
		spColor.gameObject.SetActive(true);
		spColor.spriteName = mEquipItem.colorsprite;
	}
    private void ClickTipsBt(string keyName, NewNormalTips tips)
	{
		// Keys match the second array passed to CreateBtList in OnClickbtnSlot, and an unknown key
		// does nothing.
		switch(keyName)
		{    
			case "xx":
				OnClickbtnUnload(tips);
				break;
			case "zs":
				OnClickbtnShow(tips);
				break;
			default:
				break;
		}

	}

    private void OnClickbtnUnload(NewNormalTips go)
	{

		// The item comes from the tips data, not from this slot.
		InvGameItem item = go.nCurTipsExData.nItem;
		// A full backpack shows tip 201 and sends nothing, but the popup is still closed below.
		if(ManagerTemplate<ItemManager>.instance.isBackpackFull ()){
			TipsManager.ShowTip(201);
        }
		else if(item.itemcfg.type == 13)
		{
			// Items with config type 13 are taken off with a mount equip request that carries the
			// id cast to int; all other items use the backpack unload request.
			NetProtocol.MountTakeOffEquipReq req = new NetProtocol.MountTakeOffEquipReq();
			req.goods_id = (int)item.miteminfo.id;
			PureMVC.Patterns.Facade.Instance.SendNotification(NewMountEquipCommand.NAME, req, "TAKE_OFF_MOUNT_EQUIP");
		}
		else
		{
            NetProtocol.GoodsUnloadEquipReq req = new NetProtocol.GoodsUnloadEquipReq();
			req.id = item.miteminfo.id;
			PureMVC.Patterns.Facade.Instance.SendNotification(BackPackCommand.NAME,req,"UNLOAD_EQUIPMENT");
		}

		ManagerTemplate<UIManager>.instance.CloseTips();
	}

    private void OnClickbtnShow(NewNormalTips go)
	{

		InvGameItem item = go.nCurTipsExData.nItem;
		// Copies the shown item's ids, names and bind flag for the CHAT_SHOW_GOODS notification.
		ChatShowGoods data =  new ChatShowGoods();
		data.goodId = item.miteminfo.id;
		data.goodcfgId = item.miteminfo.goods_id;
		data.goodName = item.itemcfg.name;
		data.showName = item.itemcfg.goodsName;
		data.isbind = item.miteminfo.bind;
		PureMVC.Patterns.Facade.Instance.SendNotification("CHAT_SHOW_GOODS" ,data);
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	/// <summary>
	/// Requires equipment to be assigned. Passes num, this slot and its item to the StonePanel only
	/// for own equipment while that panel is active under RoleComPanel; otherwise it does nothing.
	/// </summary>
	public void DzQStone(int num){
		if(equipment.isMyEquipment){
			RoleComPanel pn = (RoleComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel");
			if(pn){
				StonePanel stonepn = pn.GetComponentInChildren<StonePanel>();
				if (stonepn != null && stonepn.gameObject.activeInHierarchy)
				{
					stonepn.UpdateData((int)this.slot, this.observedItem, num);
					return;
				}
			}
		}
	}

    private void OnClickbtnSlot(GameObject go)
	{
		InvGameItem item = observedItem;
		if(item != null)
		{
            // Insure time and stone properties are fetched first, for both own and other players'
            // equipment.
            int time = ManagerTemplate<ItemManager>.instance.InsureRoleinfo(slot, equipment.isMyEquipment);

            var stoneProperty = ManagerTemplate<PlayerManager>.instance.StoneTipsProperty(this.slot, equipment.isMyEquipment);
			if(equipment.isMyEquipment){
				RoleComPanel pn = (RoleComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel");
				if(pn){
					StonePanel stonepn = pn.GetComponentInChildren<StonePanel>();
					// While the stone panel is open, a click selects this slot there with -1
					// instead of opening tips.
					if (stonepn != null && stonepn.gameObject.activeInHierarchy)
					{
						stonepn.UpdateData((int)this.slot, item, -1);
						return;
					}
				}
				NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
				// Only own equipment gets the show and unload buttons; other players' items open
				// tips with no buttons.
				tips.CreateBtList(new string[]{"展 示", "卸 下"}, new string[]{"zs", "xx"}, ClickTipsBt);
                tips.SetTouBaoTimece(time);
                tips.SetStone(stoneProperty);
				tips.ShowTips(item);
			}else{
                NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
                tips.SetTouBaoTimece(time);
                tips.SetStone(stoneProperty);
                tips.ShowTips(item);
            }
		}
		else if(equipment.isMyEquipment)
		{
			RoleComPanel pn = (RoleComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel");
			if(pn){
				StonePanel stonepn = pn.GetComponentInChildren<StonePanel>();
				if (stonepn != null && stonepn.gameObject.activeInHierarchy)
				{
					// An empty own slot still notifies an open stone panel, passing 0 and a null
					// item.
					stonepn.UpdateData((int)this.slot, item, 0);
				}
			}
		}
	}
}
