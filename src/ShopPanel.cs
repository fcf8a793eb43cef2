/*
 * NPC shop window. updateData calls setShopType, which destroys the old buttons, loads the shop's
 * table and title, and clones tempShopBT for each entry in a two-column grid. A click on an entry
 * calls ClickBT, which records the selected item id, its template and its button. BuyBT checks the
 * selection, bag space and bind coins, starts a fly-to-backpack effect from the selected button,
 * and sends a BuyGoodsReq through ShopCommand. mCurSetNum is -1 while nothing is selected, and
 * clear resets it.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PrireLin.Managers;
using Config;

public class ShopPanel : Panel  
{
	public GameObject tempShopBT;

	public BGTemplate ShopUI;

	int curPanelUIID;

	public UIScrollView nDraggablePanel;

	NpcShopTemplate mNpcShopTemplate;
	public GameObject tempTweenPos;

	ShopBT mCurShopBT;

	List<ShopBT> ShopBTList = new List<ShopBT>();
	int mCurSetNum = -1;//如果是－１则没有选中.

	string[] mShopName= new string[0];//商店名

	public void addShopBT(int id, ShopBT sbt)
	{
		// This assigns an existing index, so id must be below ShopBTList.Count.
		ShopBTList[id] = sbt;
	}
	protected override void _Init()
	{
		mNpcShopTemplate = null;

		mCurShopBT = null;

	}
	//购买
	public void BuyBT()
	{
		// mCurSetNum and mCurShopBT are set together in ClickBT, so passing this check means the
		// FlyItem call below has a button to start from.
		if(mCurSetNum == -1)
		{
			TipsManager.ShowTip("请选择需要购买的物品");
			return ;
		}

		if(ManagerTemplate<ItemManager>.instance.isBackpackFull())
		{
			TipsManager.ShowTip("背包满了");
			return;
		}

		// Only bind_coin is compared with the price. A null template skips this check.
		if(mNpcShopTemplate != null && PlayerManager.me.bind_coin < mNpcShopTemplate.saleCurrency.count)
		{
			TipsManager.ShowTip("绑定金币不够");
			return;
		}
		
		FlyItem go = ManagerTemplate<UIManager>.instance.createFlyItem();
		
		go.SetInfo(mCurShopBT.ItemMap.gameObject,ManagerTemplate<UIManager>.instance.MainMenuUI.subMenuGroup.btnBackpack.gameObject,mCurShopBT.mItemName,tempTweenPos,true);

		BuyGoodsReq br = new BuyGoodsReq();
		br.shop_item_id = mCurSetNum;
		br.shop_id = curPanelUIID;
		Facade.Instance.SendNotification(ShopCommand.NAME,br,ShopNotes.SHOP_BUY_ITEM);
	}

	void CreateClone()
	{
		// Copies tempTweenPos to the selected button's world position and tweens it to the
		// backpack button. The target is converted into the clone's parent local space so from and
		// to share one space.
		GameObject cloneMap = (GameObject)GameObject.Instantiate(tempTweenPos);
		
		cloneMap.transform.parent = tempTweenPos.transform.parent;
		cloneMap.transform.localScale = tempTweenPos.transform.localScale;
		cloneMap.transform.position = mCurShopBT.gameObject.transform.position;
		
		
		TweenPosition tpos = cloneMap.GetComponent<TweenPosition>();
		
		tpos.from = cloneMap.transform.localPosition;
		
		tpos.to = tempTweenPos.transform.parent.InverseTransformPoint(ManagerTemplate<UIManager>.instance.MainMenuUI.subMenuGroup.btnBackpack.transform.position);
		
		UISprite sip = cloneMap.GetComponent<UISprite>();
		
		sip.spriteName = mCurShopBT.ItemMap.spriteName;
		
		cloneMap.SetActive(true);
	}
	//关闭
	public void CloseBT()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/ShopPanel");
	}

	public void ClickBT(int num,NpcShopTemplate np,ShopBT sb)
	{
		mNpcShopTemplate = np;
		mCurSetNum = num;
		mCurShopBT = sb;
	}
	public override void updateData (int eventId)
	{
		setShopType(eventId);
	}

	void clear()
	{
		for(int i = 0; i < ShopBTList.Count; i++)
		{
			Destroy(ShopBTList[i].gameObject);
		}
		ShopBTList.Clear();
		mCurSetNum = -1;
	}
	public void setShopType(int id)
	{
		// clear destroys the old buttons and drops the selection, so a buy cannot target an item
		// from the previously shown shop.
		clear();
		curPanelUIID = id;
		NpcShopTbl shopTbl = ShopManager.instance.getShopTbl(id);
		// The title is set before the null check, so an unknown id still shows its name with an
		// empty list.
		ShopUI.SetTitle(ShopManager.instance.getShopName(id));
		
		if(shopTbl == null)
		{
			return;
		}
		
	
		for(int i = 0; i < shopTbl.data.Count; i++)
		{
			Vector3 vec = tempShopBT.transform.localPosition;
			// i % 2 picks the column and i / 2 the row. For example, i = 3 lands at x + 306 and y
			// - 135.
			vec.x += (i % 2)*306;
			vec.y -= (i / 2)*135;
			NpcShopTemplate config = shopTbl.data[i];
			ShopBT sbt = null;
			GameObject cloneMap ;
			if(ShopBTList.Count > i)
			{
				sbt = ShopBTList[i];
				cloneMap = sbt.gameObject;
			}else
			{
				cloneMap = (GameObject)GameObject.Instantiate(tempShopBT);
				sbt = cloneMap.GetComponent<ShopBT>();
				ShopBTList.Add(sbt);
			}
		
			cloneMap.SetActive(true);
			cloneMap.transform.parent = tempShopBT.transform.parent;
			cloneMap.transform.localScale = tempShopBT.transform.localScale;
			cloneMap.transform.localPosition = vec;
			sbt.setBackMap(config);
		}
		nDraggablePanel.ResetPosition();
	}
}
