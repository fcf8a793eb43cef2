/*
 * One cell of the mystery shop. SetData fills the item slot, original and discounted prices,
 * discount label and sale icons, and wires the slot's click to ClickItem. ClickItem refuses
 * entries with status 1 and does nothing useful when the backpack is full. Otherwise it opens a
 * ShopItemDialog fixed at quantity one, whose buy callback sends BUY_REQ with the shop id.
 */
using UnityEngine;

using PureMVC.Patterns;
using NetProtocol;

public class MythItem : Panel {
	
	public ClonePrefab itemCP;
	
	public UILabel itemName;

	public ClonePrefab originPriceCP;

	public ClonePrefab discountPriceCP;
	
	public UISprite saleIcon;
	
	public UISprite discountIcon;
	
	public UILabel dicountLabel ;

	private NetProtocol.ShopInfo _data;

	CommonItemSlot item{
		get{
			return itemCP.GetObject<CommonItemSlot>(true);
		}
	}
	
	CurrencyOption originPrice {
		get {
			return originPriceCP.GetObject<CurrencyOption>(true);
		}
	}
	
	CurrencyOption discountPrice {
		get {
			return discountPriceCP.GetObject<CurrencyOption>(true);
		}
	}

	public void ClickItem()
	{
		if (_data.status == 1) 
		{
			TipsManager.ShowTip(3802);
			return;
		}
		if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
		{
			TipsManager.ShowTip(201);
			return ;
		}
		// discount is a percentage: a value of 200 with discount 75 gives 200*75/100 = 150.
		int num = _data.currency_value * _data.discount / 100;
		CloseParam closeParam = new CloseParam ();
		closeParam.name = "UI/Prefab/Myth/MythPanel";
		ShopItemDialog.Show(ShopItemDialogParams.Create()
		                    .SetGoodsID(_data.goodsid)
		                    .SetNum(1)
		                    .SetShowCurrencyList(_data.currency_type)
		                    .SetEnableCurrencyList(ShopItemCurrency.Create(_data.currency_type , num, null, 1))
		                    .SetMaxNum(1)
		                    .SetMinNum(1)
		                    .SetItemNum(_data.number)
		                    .SetExParams(_data.shopid)
		                    .SetCloseParam(closeParam)
                    .SetOnBuy(delegate (ShopItemBuyEvent e) {
			// The shop id travels through exParams and is cast back to long here.
			long id = (long)e.exParams;
			Facade.Instance.SendNotification (MythCommand.NAME, id, MythNotes.BUY_REQ);
		}));

	}

	public void SetData(ShopInfo shopInfo)
	{
		_data = shopInfo;

		this.item.OnClickCommonItemSlot = delegate
		{
			ClickItem();
		};


		CommonItem cItem = new CommonItem(_data.goodsid , (short) _data.number);
		cItem.isNeedTips = false;
		cItem.isGradientItemName = true;
		cItem.itemNameLabel = itemName;
		this.item.UpdateCommonItemSlot (cItem);

		// Status 1 shows saleIcon and hides discountIcon.
		discountIcon.gameObject.SetActive (shopInfo.status == 1 ? false: true);

		// Same price rule as ClickItem, computed as a float and truncated: 0.75*200 = 150.
		int discountPriceNumber = (int)(shopInfo.discount / 100f * shopInfo.currency_value);
		if (shopInfo.discount != 100) {
			// Integer division keeps only the leading digit, so discount 75 gives "7折". At full
			// price (100) the label is cleared and the discount icon hidden, even if the status
			// check above showed it.
			dicountLabel.text = (shopInfo.discount / 10).ToString() + "折";
		} else {
			dicountLabel.text = string.Empty;
			discountIcon.gameObject.SetActive(false);
		}


		CurrencyParam originalCurrencyParam = CurrencyParam.Create(shopInfo.currency_type , shopInfo.currency_value);
		originalCurrencyParam.maskColor = ColorUtil.Create(170 , 170 , 167);
		originPrice.Init (originalCurrencyParam);


		CurrencyParam discountCurrencyParam = CurrencyParam.Create (shopInfo.currency_type , discountPriceNumber);
		discountCurrencyParam.maskColor = ColorUtil.Create (254, 255, 194);
		discountPrice.Init (discountCurrencyParam);

		saleIcon.gameObject.SetActive ( shopInfo.status == 1);

	}

	private int GetSpriteIndex(string currentType)
	{
		switch (currentType) {
		case "bind_coin":
			return 0;
		case "bind_gold":
			return 1;
		case "coin":
			return 2;
		case "gold":
			return 3;
		}
		return 3;
	}

}
