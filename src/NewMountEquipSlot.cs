/*
 * Draws one equipment slot on the mount page: the item's icon and colour frame when filled, or a
 * name label when empty. Clicking a filled slot opens a tips window whose two buttons either post
 * the item to chat or take it off. refreshSlot redraws only when the item reference changes, so
 * callers reset the slot first to force a redraw.
 */
using UnityEngine;

public class NewMountEquipSlot : MonoBehaviour
{
	public UISprite spColor;

	public UIButton btnSlot;

	public UISprite icon;

	public InvEquipment equipment;

	public UILabel nNametxt;

	/// <summary>
	/// Item currently shown; null means the slot is empty. It is compared by reference in
	/// refreshSlot.
	/// </summary>
	private InvGameItem mEquipItem;

	private void Start()
	{
		if (btnSlot != null)
		{
			Pool.GetComponent<UIEventListener>(btnSlot).onClick = OnClickbtnSlot;
		}
	}

	public void refreshSlot(InvGameItem observedItem)
	{
		InvGameItem invGameItem = observedItem;
		// Passing the same item again does nothing, which is why the view calls RestAllSlot before
		// refilling.
		if (mEquipItem != invGameItem)
		{
			mEquipItem = invGameItem;
			if (mEquipItem != null)
			{
				if (icon != null)
				{
					ManagerTemplate<AniResManager>.instance.SetItemIcon(icon, mEquipItem.itemcfg.icon);
				}
				if (spColor != null)
				{
					UpdateSlotColor();
				}
				nNametxt.gameObject.SetActive(false);
			}
			else
			{
				if (icon != null)
				{
					icon.spriteName = string.Empty;
				}
				if (spColor != null)
				{
					spColor.gameObject.SetActive(false);
				}
				nNametxt.gameObject.SetActive(true);
			}
		}
	}

	private void UpdateSlotColor()
	{
		spColor.gameObject.SetActive(true);
		spColor.spriteName = mEquipItem.colorsprite;
		spColor.MakePixelPerfect();
	}

	private void OnClickbtnSlot(GameObject go)
	{
		InvGameItem invGameItem = mEquipItem;
		if (invGameItem != null)
		{
			bool isActive = false;
			// Active means a mount-equip active-add config exists for the item id. The flag is set
			// on both the tips and the item before the tips open.
			if (ManagerTemplate<MountManager>.instance.GetMountEquipActiveAddCfg(invGameItem.itemcfg.id) != null)
			{
				isActive = true;
			}
			NewNormalTips newNormalTips = ManagerTemplate<UIManager>.instance.CreateTips();
			newNormalTips.CreateBtList(new string[2]
			{
				"展 示",
				"卸 下"
			}, new string[2]
			{
				"zs",
				"xx"
			}, ClickTipsBt);
			newNormalTips.SetIsActive(isActive);
			invGameItem.SetIsActive(isActive);
			newNormalTips.ShowTips(invGameItem);
		}
	}

	private void ClickTipsBt(string keyName, NewNormalTips tips)
	{
		string key;
		switch (key = keyName)
		{
		case "xx":
			OnClickbtnUnload(tips);
			break;
		case "zs":
			OnClickbtnShow(tips);
			break;
		}
	}

	private void OnClickbtnUnload(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		// A full backpack shows tip 201 and sends nothing. Type 13 goes to NewMountEquipCommand as
		// TAKE_OFF_MOUNT_EQUIP with the id cast to int; all other types go to BackPackCommand as
		// UNLOAD_EQUIPMENT. Tips close in every branch.
		if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
		{
			TipsManager.ShowTip(201);
		}
		else if (nItem.itemcfg.type == 13)
		{
			NetProtocol.MountTakeOffEquipReq request = new NetProtocol.MountTakeOffEquipReq();
			request.goods_id = (int)nItem.miteminfo.id;
			PureMVC.Patterns.Facade.Instance.SendNotification(NewMountEquipCommand.NAME, request, "TAKE_OFF_MOUNT_EQUIP");
		}
		else
		{
			NetProtocol.GoodsUnloadEquipReq goodsUnloadEquipReq = new NetProtocol.GoodsUnloadEquipReq();
			goodsUnloadEquipReq.id = nItem.miteminfo.id;
			NetProtocol.GoodsUnloadEquipReq body = goodsUnloadEquipReq;
			PureMVC.Patterns.Facade.Instance.SendNotification(BackPackCommand.NAME, body, "UNLOAD_EQUIPMENT");
		}
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	private void OnClickbtnShow(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		ChatShowGoods chatShowGoods = new ChatShowGoods();
		chatShowGoods.goodId = nItem.miteminfo.id;
		chatShowGoods.goodcfgId = nItem.miteminfo.goods_id;
		chatShowGoods.goodName = nItem.itemcfg.name;
		chatShowGoods.showName = nItem.itemcfg.goodsName;
		chatShowGoods.isbind = nItem.miteminfo.bind;
		PureMVC.Patterns.Facade.Instance.SendNotification("CHAT_SHOW_GOODS", chatShowGoods);
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	public void RestAllSlot()
	{
		// Clearing mEquipItem makes the next refreshSlot redraw even with the same item. The frame
		// sprite is blanked, but its active state is left as it was.
		mEquipItem = null;
		if (icon != null)
		{
			icon.spriteName = string.Empty;
		}
		if (spColor != null)
		{
			spColor.spriteName = string.Empty;
		}
		nNametxt.gameObject.SetActive(true);
	}
}
