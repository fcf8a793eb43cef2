/*
 * Shows the player's tradable items, those whose bind value is 0, taken from gem storage and then
 * the backpack, in pages of pageLength slots with one toggle per page. UpdateData rebuilds the
 * list and passes it to UpdateStoragePage, which clamps the current page, fills the slots and
 * resizes the toggle row. Dragging changes the page, and the sort button refreshes; both then send
 * BACKPACK_TRADE_REPOSITION, which the trade mediator handles.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using Config;
using Holder;

using PrireLin.Managers.Helper;
using com.game.vo;

using com.game.manager;
using com.game.data;
using PureMVC.Patterns;
using NetProtocol;
using ModuleCommand;

public class TradBackPackPanel : Panel
{
	///页签按钮
	public GameObject pageTogTemplate;
	///页签list
	public UIGrid gridTogList;
	///排序按钮
	public UIButton btnReposition;
	///物品Slot的管理器
	public UIItemStorage storage;
	///物品Slot翻页按钮
	public UIToggle togCancelStorage;
	///当前页
	private int currentPage = 1;
	///最大页
	private int maxpage;
	///每页显示条数	为UIStorageSlot的数量
	private int pageLength = 30;
	///需要展示的货物种类
	private List<InvGameItem> mItemList = new List<InvGameItem>();

	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so the first refresh is left to Start
	/// and later enables refresh here.
	/// </summary>
	private bool isFirst = true;

	private List<UIToggle> pageTogItemList = new List<UIToggle>();

    public UIScrollView storagePanel;
	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnReposition).onClick = OnClickBtnReposition;
		// The slot count passed to Build matches pageLength, so one page fills every slot.
		int f = 30;
		storage.Build(f);
		UpdateData();
        storagePanel.onDragFinished_St = DragBackPack;
	}

	void OnEnable()
	{
		// Clears every slot's mask each time the panel is shown.
		foreach (UIStorageSlot slot in storage.slotlist)
		{
            slot.iconMask.SetActive(false);
			
		}
         if(!isFirst)
		    UpdateData();
		 isFirst=false;
	}
	/// <summary>
	/// Looks the item up among filled slots only; if the id is not there, FindIndex returns -1 and
	/// nothing is changed.
	/// </summary>
	public void PutTradeItemPack(long id)
	{
		List<UIStorageSlot> dd=storage.slotlist.FindAll(e=>e.slotItem!=null);
		int index= dd.FindIndex(e=>e.slotItem.miteminfo.id==id);
		if (index < 0)
			return;
		dd[index].iconMask.SetActive(false);
	}
	///整理按钮
	private void OnClickBtnReposition(GameObject go)
	{
		UpdateData();
		Facade.Instance.SendNotification(TradeNotes.BACKPACK_TRADE_REPOSITION);
	}

	private bool UpdateData()
	{
		List<InvGameItem> list=new List<InvGameItem>();
		// Gem storage items are added first, so they come before backpack items in the pages.
		foreach(InvGameItem ii in ManagerTemplate<ItemManager>.instance.GemStorageList)
			list.Add(ii);
		foreach(InvGameItem dd in ManagerTemplate<ItemManager>.instance.BackpackList)
			list.Add(dd);
	  List<InvGameItem>tradableItems=list.FindAll(e=>e.miteminfo.bind==0);
        UpdateStoragePage(tradableItems);
		return true;
	}
	/// <summary>
	/// A drag beyond 0.2 in either direction turns the page: e.g. -0.5 goes to the next page and
	/// 0.5 to the previous one; smaller drags are ignored.
	/// </summary>
	private void DragBackPack(float m)
	{
		if(Math.Abs(m)>0.2)
		{
			if(m<0)
			   OnClickbtnNextPage(null);
			else if(m>=0)
			OnClickbtnLastPage(null);
				
		   storagePanel.ResetPosition ();
           Facade.Instance.SendNotification(TradeNotes.BACKPACK_TRADE_REPOSITION);	
		}
	}
	///刷新Storage界面	设置每个item的数据
	public void UpdateStoragePage(List<InvGameItem> itemlist)
	{
		mItemList = itemlist;

		int length = mItemList.Count;
		maxpage = SimpleCalculator.CalMaxPage(length, pageLength);
		// With an empty list maxpage may fall below 1, and Math.Max keeps currentPage at 1.
		if (currentPage > maxpage)
		{
			currentPage = Math.Max(maxpage, 1);
		}

		ShowStoragePage(currentPage);
		InitPageTogList(maxpage);
	}

	///根据页数打开对应页面
	///page：当前页
	private void ShowStoragePage(int page)
	{
		int num = SimpleCalculator.WorkOutPageDataNum(page, pageLength, mItemList.Count);
		// Page p starts at index (p - 1) * pageLength; e.g. page 2 starts at item 30.
		List<InvGameItem> templist = mItemList.GetRange((page - 1) * pageLength, num);

		List<InvGameItem> storagelist = new List<InvGameItem>();
		int kk=1;
		foreach (InvGameItem item in templist)
		{
			///拷贝出新的da数据进行展示 不能直接展示arr数据因为页面UpdateData会修改arr数据
			InvGameItem itemNew = new InvGameItem(item.miteminfo);
			// Locations restart at 1 on every page, matching the slot order, not the item's place
			// in the full list.
			itemNew.location=(short)kk;
			kk++;
			storagelist.Add(itemNew);
		}
		///复原断线页签
		togCancelStorage.value = true;

		///显示目标页
		storage.Fill(storagelist);

		// The toggle for this page is set only if it exists already; on first build the toggles
		// are created after this call.
		if (pageTogItemList.Count > page - 1)
		{
			///设置当前页签
			pageTogItemList[page - 1].value = true;
		}
	}

	private void InitPageTogList(int page)
	{
		///隐藏全部页签 防止后面刷新数据时页数变少
		foreach (UIToggle tog in pageTogItemList)
		{
			tog.gameObject.SetActive(false);
		}

		///不够按钮数量则添加新按钮
		for (int i = 0; i < page; i++)
		{
			// New toggles are cloned from the template under its parent only when the list is too
			// short; existing ones are reused.
			if (pageTogItemList.Count <= i)
			{
				GameObject obj = NGUITools.AddChild(pageTogTemplate.gameObject.transform.parent.gameObject, pageTogTemplate);
				pageTogItemList.Add(obj.GetComponent<UIToggle>());
			}
			pageTogItemList[i].gameObject.SetActive(true);
		}
		gridTogList.Reposition();
	}

	///上一页
	private void OnClickbtnLastPage(GameObject go)
	{
		if (currentPage > 1)
		{
			currentPage--;
			ShowStoragePage(currentPage);
		}
	}

	///下一页
	private void OnClickbtnNextPage(GameObject go)
	{
		if (currentPage < maxpage)
		{
			currentPage++;
			ShowStoragePage(currentPage);
		}
	}
}
