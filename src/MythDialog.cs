/*
 * Purchase confirmation dialog for one shop entry. UpdateDialog stores the entry and fills in
 * name, count, price, cost icon and description. Buy checks the player's money and then sends a
 * BUY_REQ. Closing goes through SHOW_DIALOG_PANEL, which the mediator treats as a toggle, so it
 * closes this open dialog.
 */
using UnityEngine;
using PureMVC.Patterns;
using System.Collections.Generic;

public class MythDialog : Panel {
	//物品名称显示
	public UILabel goodsName;

	public UILabel numLabel;
	//显示需要的魔灵币
	public UILabel priceLabel;

	public UIButton buyButton;

	public UILabel goodsDesc;

	public CommonItemSlot item;

	public UIButton closeButton;

	public List<UISprite>  costIconList;
	
	private NetProtocol.ShopInfo data;
	protected override void _Init ()
	{
		Pool.GetComponent<UIEventListener>(buyButton).onClick = OnBuy;
		Pool.GetComponent<UIEventListener>(closeButton).onClick = delegate {
			Close ( );
		};
	}

	private void Close()
	{
		Facade.Instance.SendNotification (MythNotes.SHOW_DIALOG_PANEL);
	}

	private void OnBuy(GameObject go)
	{
		if (data == null) {
			return;
		}
		NetProtocol.PlayerAllInfo m = PlayerManager.me;
		int currency = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney (data.currency_type);
		// When money is short, the tip receives the currency name and no request is sent.
		if (currency < data.currency_value) {
			TipsManager.ShowTip(2321, new string[] { GetText(data.currency_type) });
			return ;
		}
		Facade.Instance.SendNotification (MythCommand.NAME, data.shopid, MythNotes.BUY_REQ);
		Close();
	}

	public void UpdateDialog(NetProtocol.ShopInfo shopInfo)
	{
		data = shopInfo;
		this.item.OnClickCommonItemSlot = delegate
		{
			Close();
		};
		this.item.UpdateSlot(shopInfo.goodsid,this.goodsName , false,shopInfo.number);

		numLabel.text = shopInfo.number.ToString ();
		priceLabel.text = shopInfo.currency_value.ToString ();

		//获得要显示的sprite索引
		int index = GetSpriteIndex (shopInfo.currency_type);
		UISprite sprite = costIconList [index];
		int i = 0;
		// Only the icon at index stays visible; for example, "coin" maps to 2, leaving the third
		// icon shown.
		costIconList.ForEach (delegate(UISprite spr)
		                      {
			spr.gameObject.SetActive ( i == index);
			++i;
		});

		goodsDesc.text = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(shopInfo.goodsid).intro;
	}


	/// <summary>
	/// Unknown currency types fall back to 3, the same icon as "gold".
	/// </summary>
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


	private string GetText(string currencyType)
	{
		return ValueManager.GetCurrencyTypeText( currencyType);
	}
}
