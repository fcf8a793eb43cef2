/*
 * Panel that lists discounted mall offers for one of two categories. _FunPanel turns a 1-based
 * funType into a title, a description and a mall list type, stores the type in mCurIndex, and asks
 * ShopCommand to request that list. A reply on protocol 46000 is kept only when its type matches
 * mCurIndex, and CreateBt then lays the offers out in two rows of reused CheaBt clones. Any
 * message on 46002 requests the current list again. _Dispose drops the stored list and hides every
 * button.
 */
using UnityEngine;
using System.Collections.Generic;

using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class CheaPanel : Panel 
{
	public GameObject tempCheaOb;
	public UIScrollView nDraggablePanel;
	public UILabel nTitle;
	public UILabel nShowLab;
	MallShoplistResp mMallShopInfo;
	int mCurIndex;

	string[] mTitle = new string[]{"每日特惠","限时特惠"};
	string[] mShow = new string[]{"开服特惠,仅此一次，预购从速哦！仅限当天购买","节假日限时优惠,真正的跳楼价！"};
	/// <summary>
	/// These are the list types sent to the server. Entry i pairs with mTitle[i] and mShow[i].
	/// </summary>
	int[] mIndex = new int[]{5,6};//数据index

	List<CheaBt> nCheaBtList = new List<CheaBt>();
	string mKeyDay = "n";
	protected override void _FirstInit ()
	{
		ProtocolManager.instance.AddProtocolListener(46000,MailShopList);
		ProtocolManager.instance.AddProtocolListener(46002,MailChangeRes);
	}

	void MailChangeRes(params object[] args)
	{
		Facade.Instance.SendNotification(ShopCommand.NAME, mCurIndex, ShopNotes.SHOP_BUY_CHEA);
	}
	public override void _FunPanel (string funType)
	{
		// funType "1" maps to index 0 and type 5, and "2" maps to index 1 and type 6. Any other
		// value falls outside the three arrays.
		int curIndex= int.Parse(funType) -1;
		mCurIndex = mIndex[curIndex];
		nTitle.text =  mTitle[curIndex];
		nShowLab.text = mShow[curIndex];
		Facade.Instance.SendNotification(ShopCommand.NAME, mCurIndex, ShopNotes.SHOP_BUY_CHEA);
	}

	protected override void _Init ()
	{
		nTitle.text = string.Empty;
		nShowLab.text = string.Empty;
		tempCheaOb.SetActive(false);
	}

	void MailShopList(params object[] args)
	{
		MallShoplistResp mallBack =  args[1] as MallShoplistResp;

		// Replies for another type are ignored, so a panel showing type 6 is not filled by a type
		// 5 list.
		if(mallBack.type != mCurIndex)
		{
			return;
		}
		mMallShopInfo = mallBack;

		CreateBt();
	}

	void CreateBt()
	{
		// Every existing button is hidden first, so buttons left over from a longer earlier list
		// stay hidden.
		for(int i = 0; i < nCheaBtList.Count; i++)
		{
			nCheaBtList[i].gameObject.SetActive(false);
		}
		if(mMallShopInfo ==  null)
		{
			return;
		}
		int leng = mMallShopInfo.list.Length;
		// line is the size of the first row, rounded up. With 5 offers, line is 3: offers 0 to 2
		// go on the top row at x offsets 0, 540 and 1080, and offers 3 and 4 go 280 lower at
		// offsets 0 and 540.
		int line = (leng + 1) /2;

		for(int j = 0; j < leng; j++)
		{
			MallShopInfo msi = mMallShopInfo.list[j];

			Vector3 vec = tempCheaOb.transform.localPosition;

			if(j < line)
			{
				vec.x += j * 540;
			}else
			{
				vec.x += (j - line) * 540;
				vec.y -= 280;
			}
			GameObject cloneMap = null;
			CheaBt cheaBt = null;
			// A clone is made only when the pool is shorter than the list. Both branches then read
			// the button at index j from the pool.
			if(nCheaBtList.Count <= j)
			{
				cloneMap = (GameObject)GameObject.Instantiate(tempCheaOb);
				cheaBt = cloneMap.GetComponent<CheaBt>();
				nCheaBtList.Add(cheaBt);
			}
			
			cloneMap = nCheaBtList[j].gameObject;
			cheaBt = nCheaBtList[j];
			
			cloneMap.SetActive(true);
			cloneMap.transform.parent = tempCheaOb.transform.parent;
			cloneMap.transform.localScale = tempCheaOb.transform.localScale;
			cloneMap.transform.localPosition = vec;

			cheaBt.setInfo(msi);
		}

		// The scroll view is reset after the layout so it starts from the top of the new content.
		nDraggablePanel.ResetPosition();
	}
	public void CloseMy()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/CheaPanel");
	}

	public void congZhi()
	{
		Facade.Instance.SendNotification("recharge_show_panel");
	}

	protected override void _Dispose ()
	{
		mMallShopInfo = null;
		mCurIndex = 0;
		// With the list cleared, CreateBt only hides the buttons and returns.
		CreateBt();
	}
}
