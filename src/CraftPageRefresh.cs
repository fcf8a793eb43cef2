/*
 * Runs a two-slot equipment page with two modes picked by the buttons in nCostBtList: index 0
 * sends an EquipReplaceReq and index 1 sends an EquipAttrExtendReq. UpdatePreview fills nFirstItem
 * first and nCostItem after it. Once both slots hold items, nCostView.SetInfo prices the
 * higher-level item and stores the answer in isCan. OnClickbtnRefreshTransfer checks the slots,
 * then isCan, then the mode before it sends the request through the PureMVC facade. It then
 * disables the action button for three seconds. In mode 0 the chosen property comes from
 * CraftManager.instance.nChooseProperty, and the request may first go through a confirmation
 * dialog cloned from nCloneCheck.
 */
using UnityEngine;
using System.Collections;

using Config;
using System.Collections.Generic;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;

public class CraftPageRefresh : UIViewBase {

	#region 变量
    // UIButton Property

	public UIButton btnRefreshTransfer;
	public UIButton btnHelp;

	/// <summary>
	/// Flips isChooseTips; nIsNeedTipsSp shows its current state.
	/// </summary>
	public UIButton nIsNeedTipsBt;
	public UISprite nIsNeedTipsSp;

	public UIItemStorage storage;
	public CraftPageRefreshCostView nCostView;
	public CraftPageRefreshPropertyView nFirstPropertyView;
	public CraftPageRefreshPropertyView nCostPropertyView;
	public CraftPageRefreshCompleteView nCompleteView;
	
	public ClonePrefab nCloneCheck;

	public InvGameItem nFirstItem;
	public InvGameItem nCostItem;

	public GameObject nRefreshSpsObj;
	public GameObject nTransferSpsObj;

	public UILabel    nCostTypeLabel;

	public UISprite   nBgSp;
	public UIToggle   nBaseToggle;

	/// <summary>
	/// Entry 0 is mode 0 and entry 1 is mode 1. IGFighting indexes [0] and [1] directly, so both
	/// lists need at least two entries.
	/// </summary>
	public List<UIToggle> nCostToggleList = new List<UIToggle>();
	public List<UIButton> nCostBtList = new List<UIButton>();

	public UILabel nTipsLable;

	/// <summary>
	/// Holds the result of the last nCostView.SetInfo call. It is recomputed only when both slots
	/// are filled or the mode changes with both filled, and it is read only after both slots are
	/// checked non-null.
	/// </summary>
	public bool isCan = false;
	public bool isChooseTips = false;
	#endregion
	
	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnRefreshTransfer).onClick = OnClickbtnRefreshTransfer;
		Pool.GetComponent<UIEventListener>(btnHelp).onClick = OnClickbtnHelp;
		Pool.GetComponent<UIEventListener>(nIsNeedTipsBt).onClick = OnClickbtnTips;

		// All cost buttons share one handler, which tells them apart by their position in
		// nCostBtList.
		nCostBtList.ForEach(e=>{
			Pool.GetComponent<UIEventListener>(e).onClick = OnClickbtnCostType;
		});

		nCompleteView.gameObject.SetActive(false);

		nRefreshSpsObj.gameObject.SetActive(true);
		nTransferSpsObj.gameObject.SetActive(false);
	}

	void OnClickbtnTips(GameObject go)
	{
		isChooseTips = !isChooseTips;
		nIsNeedTipsSp.gameObject.SetActive(isChooseTips);
	}

	/// <summary>
	/// -1 means no mode is chosen. OnClickbtnCostType copies the FindIndex result here, so a
	/// GameObject that is not in nCostBtList sets it back to -1.
	/// </summary>
	int _indexinfo = -1;
	/// <summary>
	/// Clears both slots and forces mode 0. The handler is called directly, so the toggles are set
	/// by hand to match what is shown.
	/// </summary>
	private void IGFighting()
	{
		_indexinfo = 0;
		nFirstItem = null;
		nCostItem = null;
		OnClickbtnCostType(nCostBtList[0].gameObject);
		nCostToggleList[0].value = true;
		nCostToggleList[1].value = false;
	}

	private void OnClickbtnCostType(GameObject go)
	{
		int index = nCostBtList.FindIndex(e=>e.gameObject==go);
		_indexinfo = index;
		
		if(index != -1)
		{
			switch(index)
			{
			case 0:
				btnRefreshTransfer.SetButtonLabel("洗炼",true);
				nCostTypeLabel.text = "洗炼消耗:";
				break;
			case 1:
				btnRefreshTransfer.SetButtonLabel("转移",true);
				nCostTypeLabel.text = "转移消耗:";
				break;
			}

			// Cost is taken from the higher-level item, and a tie goes to nFirstItem. Example:
			// first item level 40 and cost item level 50 price by the cost item's level 50.
			if(nFirstItem != null && nCostItem != null)
			{
				InvGameItem tmpitem = (nFirstItem.itemcfg.level < nCostItem.itemcfg.level)?nCostItem:nFirstItem;
				isCan = nCostView.SetInfo(_indexinfo,tmpitem);
			}
			
			// The first item's property selection is enabled only in mode 0 and only once a first
			// item is present.
			bool isdec = (index == 0 && nFirstItem != null)?true:false;
			nFirstPropertyView.UpdateSec_cdec(isdec);

			UpdateSec_LGD(index);
		}
	}

	/// <summary>
	/// Deactivating the object stops its coroutines, so a cooldown cut short would leave the button
	/// disabled. Re-enabling the button here restores it.
	/// </summary>
	void OnEnable()
	{
		StopAllCoroutines();
		btnRefreshTransfer.isEnabled = true;
	}
	bool isCoolDown = true;
	/// <summary>
	/// Blocks repeated requests by keeping the action button disabled for three seconds after a
	/// send.
	/// </summary>
	IEnumerator CoolDown()
	{
		btnRefreshTransfer.isEnabled = false;
		yield return new WaitForSeconds(3);
		btnRefreshTransfer.isEnabled = true;
	}

	private void OnClickbtnRefreshTransfer(GameObject go)
	{
		if(nFirstItem != null && nCostItem != null)
		{
			if(isCan)
			{
				//洗炼
				if(_indexinfo == 0)
				{
					// Mode 0 needs a property index chosen through a CraftPageRefreshPropertyItem;
					// -1 means none is chosen.
					if(CraftManager.instance.nChooseProperty != -1)
					{
						// Strengthen is checked before luck, and each check returns after opening
						// the dialog. A material with both only shows the strengthen prompt, and
						// confirming sends the request.
						if(nCostItem.miteminfo.strengthen > 0)
						{
							ShowTiShi(0,nCostItem.miteminfo.strengthen);
							return;
						}

						if(nCostItem.luck > 0)
						{
							ShowTiShi(1,nCostItem.luck);
							return;
						}

						EquipReplaceReq senddata = new EquipReplaceReq();
						senddata.equip_id = (int)nFirstItem.miteminfo.id;
						senddata.equip_rep_id = (int)nCostItem.miteminfo.id;
						// The server index is one-based: property 0 is sent as 1.
						senddata.index = (byte)(CraftManager.instance.nChooseProperty + 1);

						Facade.Instance.SendNotification(CraftCommand.NAME,senddata,CraftCommand.CRAFT_REFRESH_2_REQ);

						StartCoroutine(CoolDown());
					}
					else
                    {
                        TipsManager.ShowTip("请选择对应的属性.");
					}
				}
				//转移
				else if(_indexinfo == 1)
				{
					EquipAttrExtendReq senddata = new EquipAttrExtendReq();
					senddata.child_equip_id = (int)nFirstItem.miteminfo.id;
					senddata.equip_id = (int)nCostItem.miteminfo.id;

					// Mode 1 sends no property index and asks for no confirmation.
					Facade.Instance.SendNotification(CraftCommand.NAME,senddata,CraftCommand.CRAFT_TRANSFER_2_REQ);
					StartCoroutine(CoolDown());
				}
				else
                {
                    TipsManager.ShowTip("请选择操作类型.");
				}
			}
			else
            {
				// With isCan false, a missing mode is reported before a shortage of materials.
				if(_indexinfo != 0 && _indexinfo != 1)
                {
                    TipsManager.ShowTip("请选择操作类型.");
				}
				else
                {
                    TipsManager.ShowTip("消耗材料不足.");
				}
			}
		}
		else
        {
            TipsManager.ShowTip("请先放入装备.");
		}
	}

	/// <summary>
	/// Type 0 builds the strengthen text and type 1 the luck text. Any other type leaves the
	/// dialog's description unset.
	/// </summary>
	private void ShowTiShi(byte type,long iLevel)
	{
		TiShiView tmp = (TiShiView)nCloneCheck.instance;
		tmp.setEvent(ConfirmDeCom , CloseDecom);
		tmp.setBtName("确 定", "取 消", 0, 0, 1, string.Empty, string.Empty);
		if(type == 0)
		{
            string dec = "你所选取的洗炼物品拥有[00ff00]强化+" + iLevel + "[-]\n[ff0000]洗炼会消耗该物品[-]\n是否确定洗炼？";
			tmp.setDec(dec, 0, 0);
		}
		else if(type == 1)
		{
            string dec = "你所选取的洗炼物品拥有[00ff00]幸运+" + iLevel + "[-]\n[ff0000]洗炼会消耗该物品[-]\n是否确定洗炼？";
			tmp.setDec(dec, 0, 0);
		}
		nCloneCheck.SetActive(true);
	}

	/// <summary>
	/// Rebuilds the same request as the direct path, reading the slots and nChooseProperty at the
	/// moment of confirmation.
	/// </summary>
	void ConfirmDeCom(GameObject obj)
	{
		EquipReplaceReq senddata = new EquipReplaceReq();
		senddata.equip_id = (int)nFirstItem.miteminfo.id;
		senddata.equip_rep_id = (int)nCostItem.miteminfo.id;
		senddata.index = (byte)(CraftManager.instance.nChooseProperty + 1);

		Facade.Instance.SendNotification(CraftCommand.NAME,senddata,CraftCommand.CRAFT_REFRESH_2_REQ);

		StartCoroutine(CoolDown());
		nCloneCheck.SetActive(false);
	}

	void CloseDecom(GameObject obj)
	{
		nCloneCheck.SetActive(false);
	}

	void OnClickbtnHelp(GameObject go)
	{
        UIManager.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "6", 0, null, 100);
	}

	/// <summary>
	/// Activates the page, requests the storage fill and resets to empty slots in mode 0. If
	/// CraftManager holds both pending items, it replays them through CRAFT_CHOOSE_REFRESH_ITEM,
	/// nRefreshItem first, and nulls each one so it is replayed only once.
	/// </summary>
	public void PreparePage(bool isTrasDone = false)
	{
		if(!gameObject.activeInHierarchy)
			gameObject.SetActive(true);

		Facade.Instance.SendNotification(CraftCommand.CRAFT_FILL_REFRESH_STORAGE);

		nFirstItem = null;
		nCostItem = null;
		nFirstPropertyView.RestSlot_Cdec();
		nCostPropertyView.RestSlot_Cdec();
		
		IGFighting();
	
		if(CraftManager.instance.nRefreshItem != null && CraftManager.instance.nRefreshItem_2 != null)
		{
			// Turns the tips option off if it was on.
			if(isChooseTips)
				OnClickbtnTips(null);
			Facade.Instance.SendNotification(CraftCommand.CRAFT_CHOOSE_REFRESH_ITEM,CraftManager.instance.nRefreshItem);
			CraftManager.instance.nRefreshItem = null;

			Facade.Instance.SendNotification(CraftCommand.CRAFT_CHOOSE_REFRESH_ITEM,CraftManager.instance.nRefreshItem_2);
			CraftManager.instance.nRefreshItem_2 = null;
		}
	}

	/// <summary>
	/// Clears the chosen property and moves the toggle group back to its base toggle.
	/// </summary>
	public void RestShineMask()
	{
		CraftManager.instance.nChooseProperty = -1;
		nBaseToggle.value = true;
	}

	/// <summary>
	/// The first non-null item goes into the first slot. Every later item replaces the second slot
	/// until RestSlot_CDEC or PreparePage clears them. A null item changes nothing.
	/// </summary>
	public void UpdatePreview(InvGameItem item,bool isRespUpdate = false)
	{
		if(item != null)
		{
			if(nFirstItem == null)
			{
				nFirstItem = item;
				nFirstPropertyView.SetInfo(item,1);
				// Choosing a first item requests the cost-material storage for it and drops any
				// earlier property choice.
				Facade.Instance.SendNotification(CraftCommand.CRAFT_FILL_REFRESH_COST_STORAGE,item);

				RestShineMask();
                nTipsLable.text = "[00ff00]同部位，同职业的装备可以洗炼[-]";
			}
			else
			{
				nCostItem = item;
				nCostPropertyView.SetInfo(item,2);

				InvGameItem tmpitem = (nFirstItem.itemcfg.level < nCostItem.itemcfg.level)?nCostItem:nFirstItem;
				isCan = nCostView.SetInfo(_indexinfo,tmpitem);
                nTipsLable.text = "[00ff00]洗练后该物品将消失[-]";
			}

			// While no mode is chosen (-1), the property selection state is left as it was.
			if(_indexinfo != -1)
			{
				bool isdec = (_indexinfo == 0)?true:false;
				nFirstPropertyView.UpdateSec_cdec(isdec);
			}

			// The background sprite shows only while the first slot is empty, so after any
			// non-null item it is hidden.
			nBgSp.gameObject.SetActive(nFirstItem == null);
		}
	}

	/// <summary>
	/// Type 1 clears both slots and hides the cost display. Any other type clears only the second
	/// slot and leaves the cost display as it is.
	/// </summary>
	public void RestSlot_CDEC(byte type)
	{
		if(type == 1)
		{
			nFirstItem = null;
			nCostView.RestCostSlot();
			nFirstPropertyView.RestSlot_Cdec();
		}
		nCostItem = null;
		nCostPropertyView.RestSlot_Cdec();
		nBgSp.gameObject.SetActive(nFirstItem == null);
	}

	/// <summary>
	/// Shows the sprite group of the current mode. An index other than 0 or 1 hides both groups.
	/// </summary>
	private void UpdateSec_LGD(int type)
	{
		nRefreshSpsObj.SetActive(type == 0);
		nTransferSpsObj.SetActive(type == 1);
	}

	public void RestClickMask()
	{
		storage.slotlist.ForEach(e=>{
			CraftRefreshStorageSlot tmp = e as CraftRefreshStorageSlot;
			tmp.ChooseMark.SetActive(false);
		});
	}
}
