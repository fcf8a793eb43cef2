/*
 * Runs the mount equipment page: it reacts to notifications and backpack updates by redrawing the
 * NewMountEquipView inside the open mount panel. When an equipment item is selected, it builds a
 * tips window with comparison entries and a row of buttons. The row is built up in the shared
 * nameList and keyList through AddBtLis, handed to the tips window, then cleared. ClickTipsBt
 * routes each button key to a handler that uses, equips, crafts, bulk-uses or posts the item to
 * chat, and most handlers then close the tips. Each redraw path does nothing when the mount panel
 * is not open.
 */
using System;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class NewMountEquipMediator : Mediator
{
	public static string NAME = "NewMountEquipMediator";

	/// <summary>
	/// Parallel lists of button labels and keys for the tips window being built. AddBtLis keeps
	/// them in step, and they are emptied after each use so one selection's buttons don't carry
	/// over to the next.
	/// </summary>
	List<string> nameList = new List<string>();
	List<string> keyList = new List<string>();

	/// <summary>
	/// Looks the mount panel up on every access and returns its child view, or null when the panel
	/// isn't open, so every caller checks for null first.
	/// </summary>
	private NewMountEquipView _UI
	{
		get
		{
			MountViewPanel mountViewPanel = (MountViewPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mount/MountPanel");
			if (mountViewPanel)
			{
				return mountViewPanel.GetComponentInChildren<NewMountEquipView>();
			}
			return null;
		}
	}

	public NewMountEquipMediator(object DataManager) : base(NAME)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"MOUNT_EQUIP_SELECT_ITEM",
			"MOUNT_EQUIP_CHANGE",
			"PUT_ON_MOUNT_EQUIP",
			"MOUNT_EQUIP_REFRESH",
			"MOUNT_EQUIP_POWER_RESP",
			"MOUNT_SOUL_RESP"
		};
	}

	public override void HandleNotification(INotification notification)
	{
		string name = notification.Name;
		if (name != null)
		{
			switch (name)
			{
			case "MOUNT_EQUIP_SELECT_ITEM":
				OnSelectEquipItem((InvGameItem)notification.Body);
				break;
			case "MOUNT_EQUIP_CHANGE":
			case "MOUNT_EQUIP_REFRESH":
				RefreshMountEquipShow();
				break;
			case "MOUNT_SOUL_RESP":
				UpdateMountShowResp();
				break;
			}
		}
	}

	public override void OnRegister()
	{
		// Added here and removed in OnRemove. The two must stay paired, or a removed mediator
		// would keep refilling the storage grid on backpack changes.
		EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnPlayerGoodsUpdate, false, false);
	}

	public override void OnRemove()
	{
		EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnPlayerGoodsUpdate);
	}

	private void _OnPlayerGoodsUpdate(params object[] args)
	{
		if (!(_UI == null))
		{
			_UI.FillEquipStorage();
		}
	}

	private void RefreshMountEquipShow()
	{
		if (!(_UI == null))
		{
			// Redraws with MountManager.ChoiceMount, which the view sets on enable, so refreshes
			// keep showing the mount the page picked.
			_UI.UpdateMountInfo(ManagerTemplate<MountManager>.instance.ChoiceMount);
		}
	}

	private void UpdateMountShowResp()
	{
		if (!(_UI == null))
		{
			_UI.UpdateNextMountView();
		}
	}

	/// <summary>
	/// Adds the pair only when va is true and the label isn't listed yet, and removes it only when
	/// va is false and the label is listed; otherwise nothing changes. Lookup is by label:
	/// ("X","sy",true) twice adds one entry, and a later ("X","plsy",true) is ignored while "X" is
	/// present. Removal drops the first equal label and the first equal key.
	/// </summary>
	private void AddBtLis(string name, string key, bool va = true)
	{
		if (!nameList.Contains(name))
		{
			if (va)
			{
				nameList.Add(name);
				keyList.Add(key);
			}
		}
		else if (!va)
		{
			nameList.Remove(name);
			keyList.Remove(key);
		}
	}

	private void OnSelectEquipItem(InvGameItem item)
	{
		if (_UI != null && item != null)
		{
			bool isActive = false;
			NewNormalTips newNormalTips = ManagerTemplate<UIManager>.instance.CreateTips();
			List<InvGameItem> list = ManagerTemplate<ItemManager>.instance.HasMountEquip(item);
			// One matching worn item gives a single comparison marked with its active state. Two
			// give one comparison each with different captions, and any other count adds none.
			if (list.Count == 1)
			{
				InvGameItem invGameItem = list[0];
				if (ManagerTemplate<MountManager>.instance.GetMountEquipActiveAddCfg(invGameItem.itemcfg.id) != null)
				{
					isActive = true;
				}
				invGameItem.SetIsActive(isActive);
				newNormalTips.AddCompare(invGameItem, "佩戴后属性");
			}
			else if (list.Count == 2)
			{
				InvGameItem v_item1 = list[0];
				InvGameItem v_item2 = list[1];
				newNormalTips.AddCompare(v_item1, "对比右手");
				newNormalTips.AddCompare(v_item2, "对比左手");
			}
			bool canUse = ManagerTemplate<ItemManager>.instance.CanUse(item.itemcfg);
			if (item.itemcfg != null)
			{
				// Types 11, 13 and 1 can get the zb button but never sy. Every other type can get
				// sy but never zb. Either one is added only when CanUse allows it.
				switch (item.itemcfg.type)
				{
				case 11:
				case 13:
				case 1:
					AddBtLis("使  用", "sy", false);
					AddBtLis("装  备", "zb", canUse);
					break;
				default:
					AddBtLis("使  用", "sy", canUse);
					AddBtLis("装  备", "zb", false);
					break;
				}
				// These steps run in order and later ones override earlier ones: opearType 0 drops
				// sy even if the type switch added it.
				if (item.itemcfg.opearType == 0)
				{
					AddBtLis("使  用", "sy", false);
				}
				if (item.itemcfg.canDecompose == 1 && ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(13))
				{
				}
				if (item.itemcfg.canCompose == 1 && ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(13))
				{
					AddBtLis("合  成", "hc");
				}
				else
				{
					AddBtLis("合  成", "hc", false);
				}
				SubTypeuiCfg subtypeUICfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(item.itemcfg.subtype);
				if (subtypeUICfg != null)
				{
					// A multiple-use subtype swaps the sy entry for one with the same label but
					// key plsy, so that button routes to OnClickbtnMultiUse; SetCompute is passed
					// canUse.
					if (subtypeUICfg.multipleuse == 1)
					{
						AddBtLis("使  用", "sy", false);
						AddBtLis("使  用", "plsy", canUse);
						newNormalTips.SetCompute(canUse);
					}
					else
					{
						AddBtLis("批量使用", "plsy", false);
					}
				}
				else
				{
					AddBtLis("批量使用", "plsy", false);
				}
			}
			// The zs button is appended last. The lists were emptied after the previous selection,
			// so it is always added.
			AddBtLis("展  示", "zs");
			newNormalTips.CreateBtList(nameList.ToArray(), keyList.ToArray(), ClickTipsBt);
			// Cleared right after the arrays are copied, so the next selection starts from an
			// empty button row.
			nameList.Clear();
			keyList.Clear();
			item.SetIsActive(ManagerTemplate<MountManager>.instance.GetMountEquipActiveAddCfg(item.itemcfg.id) != null);
			newNormalTips.ShowTips(item);
		}
	}

	/// <summary>
	/// Unknown keys do nothing and leave the tips open.
	/// </summary>
	private void ClickTipsBt(string keyName, NewNormalTips tips)
	{
		string key;
		switch (key = keyName)
		{
		case "sy":
			OnClickbtnUse(tips);
			break;
		case "zb":
			OnClickbtnEquip(tips);
			break;
		case "fj":
			OnClickbtnDecompose(tips);
			break;
		case "hc":
			OnClickbtnCompose(tips);
			break;
		case "plsy":
			OnClickbtnMultiUse(tips);
			break;
		case "zs":
			OnClickbtnShow(tips);
			break;
		}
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
		SendNotification("CHAT_SHOW_GOODS", chatShowGoods);
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	private void OnClickbtnUse(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		if (nItem != null)
		{
			ItemManager.TRYUSE tryUse = ManagerTemplate<ItemManager>.instance.TryUseItem(nItem.itemcfg);
			if (tryUse == ItemManager.TRYUSE.CAN_USE)
			{
				// Items of type 8 or 31, or of subtype 903, 904 or 907, are not sent to UseItem.
				// For them, as for all usable items, the subtype's UI panel is still opened when a
				// config exists, with a CloseParam naming the backpack panel.
				if (nItem.itemcfg.type != 8 && nItem.itemcfg.subtype != 907 && nItem.itemcfg.subtype != 903 && nItem.itemcfg.subtype != 904 && nItem.itemcfg.type != 31)
				{
					ItemManager.UseItem(nItem.miteminfo.id);
				}
				SubTypeuiCfg subtypeUICfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(nItem.itemcfg.subtype);
				if (subtypeUICfg != null)
				{
					CloseParam v_closeParam = new CloseParam();
					v_closeParam.name = "UI/Prefab/BackPack/BackPackPanel";
					ManagerTemplate<UIManager>.instance.ShowUIPanel(subtypeUICfg.ui.panel, true, subtypeUICfg.ui.func, subtypeUICfg.funcid, v_closeParam);
				}
			}
			else
			{
				// Any result other than CAN_USE shows tip 3251 with a reason text looked up by the
				// enum name, so a result named X reads key TRY_X.
				string key = "TRY_" + tryUse;
				string reasonText = OTManager.instance.GetOT(key);
				string actionText = OTManager.instance.GetOT("USE_ACTION_ITEM");
				TipsManager.ShowTip(3251, reasonText, actionText);
			}
		}
		// Tips close on every path, including a null item.
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	private void OnClickbtnEquip(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		if (ManagerTemplate<ItemManager>.instance.CanUse(nItem.itemcfg))
		{
			// Type 11 passes the CanUse check but is not equipped here; the tips still close.
			if (nItem.itemcfg.type != 11)
			{
				ItemManager.EquipItem(nItem);
			}
		}
		else
		{
			ItemManager.TRYUSE tryUse = ManagerTemplate<ItemManager>.instance.TryUseItem(nItem.itemcfg);
			string key = "TRY_" + tryUse;
			string reasonText = OTManager.instance.GetOT(key);
			string actionText = OTManager.instance.GetOT("USE_ACTION_EQUIP");
			TipsManager.ShowTip(3251, reasonText, actionText);
		}
		ManagerTemplate<UIManager>.instance.CloseTips();
	}

	private void OnClickbtnDecompose(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		if (nItem != null)
		{
			// The craft panel gets "0#" plus the item id, so id 57 gives "0#57".
			string param = "0#" + nItem.miteminfo.id;
			CloseParam v_closeParam = new CloseParam();
			v_closeParam.name = "UI/Prefab/BackPack/BackPackPanel";
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, v_closeParam);
			ManagerTemplate<UIManager>.instance.CloseTips();
		}
	}

	private void OnClickbtnCompose(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		if (nItem != null)
		{
			int targetrecipe = 0;
			// Each open recipe overwrites targetrecipe, so the last open id in composeRecipeId
			// wins. With none open it stays 0 and the parameter becomes "1#0".
			nItem.itemcfg.composeRecipeId.ForEach(delegate(int j)
			{
				Composecfg composeRecipe = ManagerTemplate<CraftManager>.instance.GetComposeRecipe(j);
				if (ManagerTemplate<CraftManager>.instance.isRecipeOpen(composeRecipe))
				{
					targetrecipe = j;
				}
			});
			string param = "1#" + targetrecipe;
			CloseParam v_closeParam = new CloseParam();
			v_closeParam.name = "UI/Prefab/BackPack/BackPackPanel";
			ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, param, 13, v_closeParam);
			ManagerTemplate<UIManager>.instance.CloseTips();
		}
	}

	private void OnClickbtnMultiUse(NewNormalTips go)
	{
		InvGameItem nItem = go.nCurTipsExData.nItem;
		if (nItem != null)
		{
			ItemManager.TRYUSE tryUse = ManagerTemplate<ItemManager>.instance.TryUseItem(nItem.itemcfg);
			if (tryUse == ItemManager.TRYUSE.CAN_USE)
			{
				// Uses, in one request, the quantity currently selected in the tips window.
				ItemManager.UseItem(nItem.miteminfo.id, go.GetCurSelectNum());
				SubTypeuiCfg subtypeUICfg = ManagerTemplate<ItemManager>.instance.GetSubtypeUICfg(nItem.itemcfg.subtype);
				if (subtypeUICfg != null)
				{
					CloseParam v_closeParam = new CloseParam();
					v_closeParam.name = "UI/Prefab/BackPack/BackPackPanel";
					ManagerTemplate<UIManager>.instance.ShowUIPanel(subtypeUICfg.ui.panel, true, subtypeUICfg.ui.func, subtypeUICfg.funcid, v_closeParam);
				}
			}
			else
			{
				string key = "TRY_" + tryUse;
				string reasonText = OTManager.instance.GetOT(key);
				string actionText = OTManager.instance.GetOT("USE_ACTION_ITEM");
				TipsManager.ShowTip(3251, reasonText, actionText);
			}
		}
		ManagerTemplate<UIManager>.instance.CloseTips();
	}
}
