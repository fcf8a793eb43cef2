/*
 * Runs the equipment transfer page. The first item passed to UpdatePreview becomes baseItem in
 * costslot, and the next becomes nextItem in previewslot. When the base item has a strengthen
 * level, UpdateCurrrey looks up the transfer config, sets normalsuc and the material and currency
 * flags, and fills the cost labels. The gold toggle (isActive) switches between the normal request
 * (type 0, normalsuc shown) and the 100% request (type 1). OnClickbtnTransfer checks these flags
 * and sends an EquipStrengthenExtendReq through CraftCommand. A failed transfer runs TransferFail,
 * FirstPos_Finish and SecondPos_Finish, which play the fail tweens on nParentFailObj and
 * nTransferFailObj and then put them back in place.
 */
using Hot_Point_Name = GameEvent;
using Craft_Hot_Point_Name = CraftNotes;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using PureMVC.LitMVC;
using NetProtocol;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;
using DataModel;
using ZALMERIO;

/// <summary>
/// 装备传承页面
/// </summary>
public class CraftPageTransfer : UIViewBase
{
	/// <summary>
	/// 传承按钮
	/// </summary>
	public UIButton btnTransfer;
	/// <summary>
	/// 帮助按钮
	/// </summary>
	public UIButton btnHelp;
	/// <summary>
	/// Shows baseItem, whose id is sent as extend_equip_id; previewslot shows nextItem, whose id is
	/// sent as equip_id.
	/// </summary>
	public CommonItemSlot costslot;
	public CommonItemSlot previewslot;
	public UIItemStorage storage;
	public CraftPageTransferCompleteView nTransferCompleteView;
	public GameObject nParentFailObj;
	public GameObject nTransferFailObj;
	public GameObject nNextPos;
	public GameObject nNormalPos;
	public GameObject nArrow;
	/// <summary>
	/// RestPosAndRor indexes entries 0 to 3, so this list needs at least four objects.
	/// </summary>
	public List<GameObject> nTransferObjList = new List<GameObject>();

	public UILabel nCostMetiValueLabel;
	public UISprite nCosMetitSp;
	public UILabel nCostMetiCurrencyLabel;
	public UISprite nCosMetitCurrencySp;
	public GameObject n_m2;

	public UIButton nGoldBt;
	public UISprite nGsp;
	public UILabel nCostGoldValueLabel;
	public UISprite nCosGoldSp;
	public UILabel nCostGoldGoodsLabel;
	public UISprite nCosGoldGoodsSp;
	public GameObject n_g2;
	public UIButton nIsNeedTipsBt;
	public UISprite nIsNeedTipsSp;
	public UILabel nSuccessLabel;

	/// <summary>
	/// UpdateCurrrey sets isCanTransferMeti_1 and isCanTransferGold_1 by comparing what the player
	/// holds against the config cost; OnClickbtnTransfer reads them.
	/// </summary>
	private bool isCanTransferMeti_1;
	private bool isCanTransferMeti_2;
	private bool isCanTransferGold_1;
	private bool isCanTransferGold_2;
	private bool isCanTransfer;
	/// <summary>
	/// Set to 0 in normal mode and 1 in gold mode, then sent as the request's type.
	/// </summary>
	private byte TransferType;
	public bool isChooseTips;

	/// <summary>
	/// Gold-mode toggle, flipped by ClickUp and shown through nGsp.
	/// </summary>
	private bool isActive;

	public EffectPlayer effectFirst;
	public EffectPlayer effectSecond;

	public InvGameItem baseItem;
	public InvGameItem nextItem;

	/// <summary>
	/// Percent from the config ratio divided by 100 with integer division, e.g. ratio 7550 gives
	/// 75.
	/// </summary>
	private int normalsuc;

	/// <summary>
	/// 初始化
	/// </summary>
	private void Awake()
	{
		Pool.GetComponent<UIEventListener>(btnTransfer).onClick = OnClickbtnTransfer;
		Pool.GetComponent<UIEventListener>(btnHelp).onClick = OnClickbtnHelp;
		Pool.GetComponent<UIEventListener>(nIsNeedTipsBt).onClick = OnClickbtnTips;
		// Paired with the RemoveEventListener in OnDestroy, so the page stops hearing TOUCH_UI
		// once it is destroyed.
		EventManager.instance.AddEventListener(EventManager.instance, Hot_Point_Name.TOUCH_UI, nArrowDis);
		costslot.OnClickCommonItemSlot = OnClickbtnCostSlot;
		previewslot.OnClickCommonItemSlot = OnClickbtnPreviewSlot;

		Pool.GetComponent<UIEventListener>(nGoldBt).onClick = ClickUp;
	}

	void OnEnable()
	{
		// Each time the page is shown it starts in normal, non-gold mode.
		isActive = false;
		nGsp.gameObject.SetActive(isActive);
	}

	public void TransferComplete(InvGameItem completeItem)
	{
		if (completeItem != null)
		{
			previewslot.UpdateCommonItemSlot(completeItem);
		}
	}
	/// <summary>
	/// 点击了是否弹出提示按钮
	/// </summary>
	/// <param name="go"></param>
	void OnClickbtnTips(GameObject go)
	{
		isChooseTips = !isChooseTips;
		nIsNeedTipsSp.gameObject.SetActive(isChooseTips);
	}

	public void FirstPos_Finish()
	{
		// Uses the second TweenPosition on nParentFailObj; _TransferFail plays the first, so the
		// object needs at least two.
		TweenPosition mTweenPosition = nParentFailObj.GetComponents<TweenPosition>()[1];

		mTweenPosition.ResetToBeginning();
		mTweenPosition.PlayForward();
		mTweenPosition.Play();
	}

	public void SecondPos_Finish()
	{
		StartCoroutine(MissInvoke());
	}
	public void TransferFail()
	{
		// Invoke finds the method by name, so this string must match _TransferFail exactly.
		Invoke("_TransferFail", 0.5f);

	}
	/// <summary>
	/// 传承失败
	/// </summary>
	public void _TransferFail()
	{
		RestPosAndRor();

		nTransferFailObj.SetActive(true);
		// Stops a MissInvoke left over from an earlier failure, so it cannot hide or reset the
		// objects during this new animation.
		StopAllCoroutines();
		TweenPosition mTweenPosition = nParentFailObj.GetComponents<TweenPosition>()[0];

		mTweenPosition.ResetToBeginning();
		mTweenPosition.PlayForward();
	}

	/// <summary>
	/// Waits 0.3s, replays every child position and rotation tween from the start, then after
	/// another 1.5s hides the fail object and restores positions.
	/// </summary>
	private IEnumerator MissInvoke()
	{
		yield return new WaitForSeconds(0.3f);

		TweenPosition[] PosList = nTransferFailObj.GetComponentsInChildren<TweenPosition>();
		TweenRotation[] RotList = nTransferFailObj.GetComponentsInChildren<TweenRotation>();

		foreach (TweenPosition tp in PosList)
		{
			tp.ResetToBeginning();
			tp.PlayForward();
			tp.Play();
		}
		foreach (TweenRotation tr in RotList)
		{
			tr.ResetToBeginning();
			tr.PlayForward();
			tr.Play();
		}
		yield return new WaitForSeconds(1.5f);
		nTransferFailObj.SetActive(false);
		RestPosAndRor();
	}


	/// <summary>
	/// Puts the fail parent and the four transfer pieces back at fixed local positions and
	/// rotations. It runs when a failure starts, after MissInvoke ends, and in OnDisable.
	/// </summary>
	void RestPosAndRor()
	{
		//归位
		nParentFailObj.transform.localPosition = new Vector3(-168, 175, 0);
		nTransferObjList[0].transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
		nTransferObjList[0].transform.localPosition = new Vector3(0, 0, 0);
		nTransferObjList[1].transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
		nTransferObjList[2].transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
		nTransferObjList[3].transform.localRotation = new Quaternion(0f, 0f, 0f, 0);
		nTransferObjList[3].transform.localPosition = new Vector3(264, 0, 0);
	}

	/// <summary>
	/// 点击了箭头部分
	/// </summary>
	/// <param name="go"></param>
	void ClickUp(GameObject go)
	{
		// Flips gold mode and rewrites the success label at once to match.
		isActive = !isActive;
		nGsp.gameObject.SetActive(isActive);
		ClickMe();
	}

	void ClickMe()
	{
		// Runs only when both items are placed; otherwise the label keeps the "0%" text from
		// ResetPreview. With normalsuc 75 in normal mode it shows 75%.
		if (baseItem != null && nextItem != null)
		{
			if (!isActive)
			{
				nSuccessLabel.text = "[ffa80d]成功率[-]: [00ff00]" + this.normalsuc + "%[-]";
			}
			else
			{
				nSuccessLabel.text = "[ffa80d]成功率:[-] [00ff00]100%[-]";
			}
		}
	}

	void OnDestroy()
	{
		EventManager.instance.RemoveEventListener(EventManager.instance, Hot_Point_Name.TOUCH_UI, nArrowDis);
	}

	void OnDisable()
	{
		this.baseItem = null;
		this.nextItem = null;
		this.nTransferFailObj.SetActive(false);
		RestPosAndRor();
	}

	void OnClickbtnCostSlot(GameObject go)
	{
		// Taking out the base item also clears the target, because the target is only chosen after
		// a base. The two notifications remove the base and refill the storage.
		if (costslot.slotitem != null)
		{
			this.baseItem = null;
			this.nextItem = null;
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REMOVE_TRANSFER_BASE_ITEM, costslot.slotitem);
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_FILL_TRANSFER_STORAGE);

		}
		costslot.ResetSlotStyle();
		ResetPreview();
	}
	void OnClickbtnPreviewSlot(GameObject go)
	{
		// Clears only the target; the base item stays selected.
		if (previewslot.slotitem != null)
		{
			this.nextItem = null;
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REMOVE_TRANSFER_NEXT_ITEM, previewslot.slotitem);
		}
		previewslot.ResetSlotStyle();
	}
	void OnClickbtnHelp(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "5", 0, null, 100);
	}

	public void ChangeAfter()
	{
		// Shows the completion view after two seconds.
		Invoke("Change", 2);
	}

	private void Change()
	{
		nTransferCompleteView.gameObject.SetActive(true);
	}

	void OnClickbtnTransfer(GameObject go)
	{
		if (baseItem == null || nextItem == null)
		{
			TipsManager.ShowTip("请放入需要传承的物品.");
			return;
		}
		isCanTransfer = false;
		// Normal mode needs only the material; gold mode also needs enough currency.
		if (!isActive)
		{
			isCanTransfer = isCanTransferMeti_1;
			TransferType = 0;
		}
		else
		{
			isCanTransfer = isCanTransferGold_1 && isCanTransferMeti_1;
			TransferType = 1;
		}
		if (isCanTransfer)
		{
			EquipStrengthenExtendReq tmpEquipStrengthenExtendReq = new EquipStrengthenExtendReq();
			// Both item ids are narrowed to int for the request.
			tmpEquipStrengthenExtendReq.extend_equip_id = (int)baseItem.miteminfo.id;
			tmpEquipStrengthenExtendReq.equip_id = (int)nextItem.miteminfo.id;
			tmpEquipStrengthenExtendReq.type = TransferType;

			Facade.Instance.SendNotification(CraftCommand.NAME, tmpEquipStrengthenExtendReq, Craft_Hot_Point_Name.CRAFT_TRANSFER_REQ);
			// The first effect plays as soon as the request is sent, before any reply.
			effectFirst.ExcecuteEffect();
		}
		else
		{
			TipsManager.ShowTip("材料不足，无法传承.");
		}
	}


	/// <summary>
	/// Makes the page active if it is not, refills the storage and clears the selection. When
	/// isTrasDone is true, previewslot keeps the item that TransferComplete put there.
	/// </summary>
	public void PreparePage(bool isTrasDone = false)
	{
		if (!this.gameObject.activeInHierarchy)
		{
			this.gameObject.SetActive(true);
		}
		Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_FILL_TRANSFER_STORAGE);
		costslot.ResetSlotStyle();
		ResetPreview(isTrasDone);
		this.baseItem = null;
		this.nextItem = null;
	}

	public void ResetPreview(bool isEvaDone = false)
	{
		// Every storage slot must be a CraftTransferStorageSlot; for any other type the as-cast
		// gives null and reading ChooseMark throws.
		storage.slotlist.ForEach(e =>
		{
			CraftTransferStorageSlot tmpslot = e as CraftTransferStorageSlot;
			tmpslot.ChooseMark.SetActive(false);
		});
		if (!isEvaDone)
		{
			previewslot.ResetSlotStyle();
		}
		// Blanks all cost labels and icons, hides the arrow, and resets the success text until a
		// new pair is chosen.
		nCostMetiValueLabel.text = string.Empty;
		nCosMetitSp.spriteName = "empty";
		nCostMetiCurrencyLabel.text = string.Empty;
		nCosMetitCurrencySp.spriteName = "empty";
		nCostGoldValueLabel.text = string.Empty;
		nCosGoldSp.spriteName = "empty";
		nCostGoldGoodsLabel.text = string.Empty;
		nCosGoldGoodsSp.spriteName = "empty";
		nArrow.gameObject.SetActive(false);
		nSuccessLabel.text = "成功率: 0%";
	}

	public void UpdatePreview(InvGameItem item)
	{
		if (item != null)
		{
			string quality_color;
			// Which slot is filled depends on whether a base already exists: the first call fills
			// the base, and later calls replace the target.
			if (baseItem != null)
			{
				this.nextItem = item;
				previewslot.UpdateCommonItemSlot(item, false);
				quality_color = ManagerTemplate<ItemManager>.instance.GetColorCode(item.itemcfg);
				// Adds a level suffix in the item's quality color after the name that
				// UpdateCommonItemSlot wrote, e.g. "(Lv40)".
				previewslot.txtItemName.text += "[" + quality_color + "](Lv" + item.itemcfg.level + ")[-]";
				// Costs are only looked up when the base carries a strengthen level; at 0 the cost
				// labels stay as ResetPreview left them.
				if (baseItem.miteminfo.strengthen > 0)
				{
					// Asks AuctionManager for an item with the target's config id at the base's
					// strengthen level and the target's luck, then copies the target's random
					// property data onto it.
					InvGameItem tmpprevItem = ManagerTemplate<AuctionManager>.instance.StrengthLuck(item.itemcfg.id, baseItem.miteminfo.strengthen, (byte)item.luck, 1);
					tmpprevItem.miteminfo.rand_property_list = item.miteminfo.rand_property_list;
					tmpprevItem.miteminfo.is_random = item.miteminfo.is_random;
					UpdateCurrrey();
				}

			}
			else
			{
				this.baseItem = item;
				costslot.UpdateCommonItemSlot(item, false);
				previewslot.ResetSlotStyle();
				quality_color = ManagerTemplate<ItemManager>.instance.GetColorCode(item.itemcfg);
				costslot.txtItemName.text += "[" + quality_color + "](Lv" + item.itemcfg.level + ")[-]";
				// Sends the chosen base item to the craft listeners.
				Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_TRANSFER_BASE_REFRESH, baseItem);
			}
		}
	}

	public void UpdateCurrrey()
	{
		if (baseItem != null && nextItem != null)
		{
			// Without miteminfo there is no strengthen level to look up the config with.
			if (baseItem.miteminfo == null)
			{
				return;
			}
			// The config is keyed by base level, target level and base strengthen; if no entry
			// matches, the labels and flags are left as they were.
			CfgStrengthenExtend mStrengthenExtendCfg = ManagerTemplate<CraftManager>.instance.GetTransferCfgByLv(baseItem.itemcfg.level, nextItem.itemcfg.level, baseItem.miteminfo.strengthen);
			if (mStrengthenExtendCfg != null)
			{
				normalsuc = mStrengthenExtendCfg.ratio / 100;
				// Only the first general goods cost entry is checked and shown.
				if (mStrengthenExtendCfg.generalGoodsCost.Count > 0)
				{

					Goodscfg tmpcfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mStrengthenExtendCfg.generalGoodsCost[0].goodsId);
					if (tmpcfg != null)
					{
						ManagerTemplate<AniResManager>.instance.SetItemIcon(nCosMetitSp, tmpcfg.icon);
						nCosMetitSp.gameObject.SetActive(true);
					}
					int tmpsptCount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mStrengthenExtendCfg.generalGoodsCost[0].goodsId);
					string tmpColor = "[ff0000]";
					// The colour and the flag come from the same comparison, e.g. holding 3 of a
					// required 5 gives red text and false.
					if (tmpsptCount >= mStrengthenExtendCfg.generalGoodsCost[0].value)
					{
						tmpColor = "[00ff00]";
					}
					isCanTransferMeti_1 = tmpsptCount >= mStrengthenExtendCfg.generalGoodsCost[0].value;
					nCostMetiValueLabel.text = tmpColor + mStrengthenExtendCfg.generalGoodsCost[0].value;
				}
				// The first success currency entry gives the currency type, used for the icon and
				// the player's balance, and the amount checked against that balance.
				if (mStrengthenExtendCfg.successCurrencyCost.Count > 0)
				{
					nCosGoldSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(mStrengthenExtendCfg.successCurrencyCost[0].type);
					nCosGoldSp.gameObject.SetActive(true);
					int tmpmoneyptCount = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(mStrengthenExtendCfg.successCurrencyCost[0].type);
					string tmpmoneyColor = "[ff0000]";
					if (tmpmoneyptCount >= mStrengthenExtendCfg.successCurrencyCost[0].value)
					{
						tmpmoneyColor = "[00ff00]";
					}
					isCanTransferGold_1 = tmpmoneyptCount >= mStrengthenExtendCfg.successCurrencyCost[0].value;
					nCostGoldValueLabel.text = tmpmoneyColor + mStrengthenExtendCfg.successCurrencyCost[0].value;
				}
			}
			// Refreshes the success label for the current mode now that normalsuc may have
			// changed.
			ClickMe();
		}
	}

	/// <summary>
	/// Any TOUCH_UI event hides the arrow.
	/// </summary>
	void nArrowDis(params object[] args)
	{
		nArrow.gameObject.SetActive(false);
	}
}
