/*
 * Shows one discounted mall offer and buys it. setInfo stores the offer and fills the item slot,
 * the list price, the discounted price and the remaining purchase count, all from the first
 * currency option. buyItem reads the stored offer and discounted price to check bag space and the
 * matching balance, then sends a one-unit purchase request through the facade. setInfo must run
 * before buyItem, since buyItem reads mMsi.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CheaBt : MonoBehaviour 
{
	public UILabel ItemName;
	public UILabel ItemStarJie;
	public UILabel ItemEndJie;
	public UIButton ItemBuyBt;
	public GameObject ItemPos;
	public GameObject nIsBuy;
	public UILabel ItemChiShu;
	public UISprite nGold;
	public UISprite nGoldEx;

	CommonItemSlot mItemSlot;
	MallShopInfo mMsi;
	int mMoneyGold = 10000;

	public void setInfo(MallShopInfo msi)
	{
		mMsi = msi;

		// The slot is created only on the first setInfo, so re-binding a reused button refills the
		// same slot instead of adding another.
		if(mItemSlot == null)
		{
			CommonItemSlot createItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(ItemPos,UIManager.ObjectType.OT_ITEM);
			createItemSlot.gameObject.transform.localPosition = ItemPos.transform.localPosition;
			mItemSlot = createItemSlot;
		}
		mItemSlot.gameObject.SetActive(true);

		mItemSlot.UpdateSlotWithNum(msi.goods_id,new Vector3(100,80,1),-1, ItemName, true);

		ItemStarJie.text = msi.which_currencys[0].currency_value.ToString();

		// The discount is a percentage applied in integer arithmetic. For example, a value of 199
		// with a discount of 85 gives 16915 / 100 = 169, truncated. buyItem checks the balance
		// against this figure, not the list price.
		mMoneyGold =  msi.which_currencys[0].currency_value * msi.which_currencys[0].currency_discount / 100;

		ItemEndJie.text =  mMoneyGold.ToString();

		nIsBuy.SetActive(msi.person_rules.remaincount == 0);

		// The sold-out marker, shown when the remaining count is zero, also drives whether the buy
		// button is enabled.
		ItemBuyBt.isEnabled = !nIsBuy.activeSelf;

		if(nIsBuy.activeSelf)
		{
			ItemChiShu.text = "[ff0000]"+"已购完";
		}else
		{
			ItemChiShu.text = "[00ff00]"+"限购" + msi.person_rules.remaincount.ToString() + "次";
		}

		string spName = string.Empty;
		// A currency type of "gold" selects one icon, and every other type selects the other.
		if(msi.which_currencys[0].currency_type == "gold")
		{
			spName = "p_299992";
		}else
		{
			spName = "p_299993";
		}
		nGold.spriteName = spName;
		nGoldEx.spriteName = spName;
	
	}

	public void buyItem()
	{
		if(ManagerTemplate<ItemManager>.instance.CheckBackpackCapacity() <= 0)
		{
			TipsManager.ShowTip("背包格子不够");
			return;
		}


		// "gold" offers are checked against gold, and any other currency type against bind_gold,
		// the same split setInfo uses for the icon.
		if(mMsi.which_currencys[0].currency_type == "gold")
		{
			if(mMoneyGold > PlayerManager.me.gold)
			{
				TipsManager.ShowTip("元宝不够，无法购买");
				return;
			}
		}else
		{
			if(mMoneyGold > PlayerManager.me.bind_gold)
			{
				TipsManager.ShowTip("绑定元宝不够，无法购买");
				return;
			}
		}
		MallBuyshopReq req = new MallBuyshopReq();
		req.shopid = mMsi.id;
		// Each click buys one unit, paid with the same currency option (index 0) that setInfo
		// displayed.
		req.number = 1;
		req.currency_no = mMsi.which_currencys[0].no;
		Facade.Instance.SendNotification(MallCommand.NAME,req,"mall_buy_req");
	}
}
