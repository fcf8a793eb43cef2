using UnityEngine;
using Config;


/// <summary>
/// One NPC shop entry. setBackMap creates its item slot once, shows the goods with their count,
/// name and price, and keeps the template and icon name. A click passes the template and the entry
/// itself to parentPanel.ClickBT, which records the selection for buying.
/// </summary>
public class ShopBT : MonoBehaviour 
{
	public GameObject nTipObj;
	public UISprite ItemMap;
	public UILabel ItemNameUI;
	public UILabel jiaGeUI;
	public UISprite jiaGeSprite;
	public ShopPanel parentPanel;

	CommonItemSlot mCommonItemSlot;

	public string mItemName;

	NpcShopTemplate mNpcShopTemplate;
	public void setBackMap(NpcShopTemplate temp)
	{
		Goodscfg gc = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(temp.buyGood.goodId);

		if(mCommonItemSlot == null)
		{
			mCommonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(ItemMap.gameObject,UIManager.ObjectType.OT_ITEM);
			mCommonItemSlot.tipsPlace = nTipObj;
		}

		mCommonItemSlot.UpdateSlotWithNum(temp.buyGood.goodId,new Vector3(-300,0,1),temp.buyGood.count);

		mNpcShopTemplate = temp;

		mItemName = gc.icon;
		ItemNameUI.text = gc.goodsName;
		// Prices above 10000 are shown in units of 万 with one decimal, so 25000 becomes 2.5 and
		// shows as "2.5万". Exactly 10000 gives 1.0, which is not above 1, so it shows as "10000".
		float cost = temp.saleCurrency.count / 10000f;
		if(cost > 1f)
		{
			jiaGeUI.text = cost.ToString("#0.0")+"万";
		}else
		{
			jiaGeUI.text = temp.saleCurrency.count.ToString();
		}
	}

	void OnClick()
	{
		parentPanel.ClickBT(mNpcShopTemplate.shopItemId,mNpcShopTemplate,this);
	}
}
