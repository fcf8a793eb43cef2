/*
 * Keeps a list of items indexed by slot number and a grid of UIStorageSlot objects cloned from
 * template to display them. Build or Bulid_Sunny creates the slots and sets maxItemCount, which
 * bounds both the item list and Fill. Fill clears the list and switches on enough slots to reach
 * the highest item location, rounded up to whole rows. It then places each item through Replace
 * and asks every slot to redraw. Slots are numbered from 1, and the items getter pads the list
 * with nulls so every slot number up to maxItemCount can be indexed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Item storage component -- all items are arranged within a grid.
/// </summary>

/// <param name="maxItemCount">最大物品容量,测试用</param>
/// <param name="pageSlotnum">单页显示上限</param>
/// <param name="storageSlotlength">storageSlot的横向长度</param>

[AddComponentMenu("NGUI/Examples/UI Item Storage")]
public class UIItemStorage : MonoBehaviour
{
	public GameObject template;
	public UIScrollView scrollviewContainer;
	public UIGrid slotgrid;
	/// <summary>
	/// Highest slot number. Build and Bulid_Sunny overwrite it, and Fill rejects any list with more
	/// items than this.
	/// </summary>
	private int maxItemCount = 96;
	public int pageSlotnum = 20;
	public int storageSlotlength = 4;
	bool _isFirstBuild = true;
	public List<UIStorageSlot> slotlist = new List<UIStorageSlot>();
	List<InvGameItem> mItems = new List<InvGameItem>();
	
	/// <summary>
	/// Number of slots Fill last switched on, or -1 when the highest location exceeded
	/// maxItemCount.
	/// </summary>
	int activeSlotnum;
	public StorageMode mode = StorageMode.Normal;

	//临时数据
	public bool needShowAll = false; //需要显示所有栏位，反之按需
	public bool needSpecialEffect = false; //需要道具Effect东西，反之不需要
	public bool isNeedPress3 = false;
	public UIEventListener.VoidDelegate OnStorageFillFinish;
	public Vector3 tipsPlace; //tips的位置
	public GameObject tipsObj;
	private bool isBuilt = false;
    /// <summary>
    /// _curNumCell is the total number of slots built by Bulid_Sunny, and _curNumCell_2 is how many
    /// the next build pass appends.
    /// </summary>
    private int _curNumCell; 
    private int _curNumCell_2;   
    private bool _isNeedBuild;
	
	/// <summary>
	/// Pads with nulls until Count is maxItemCount + 1, e.g. 97 entries for 96, so the top slot
	/// number is a valid index.
	/// </summary>
	public List<InvGameItem> items { get {
			// 原函数由于mItems中的个数小于slot数量,ignore value set 改为先填满
			while (mItems.Count <= maxItemCount) {
				mItems.Add(null);
			}
			return mItems;
		} }
	
	/// <summary>
	/// Get the item at the specified slot.
	/// </summary>

	public InvGameItem GetItem (int slot)
	{
		// Reading items pads mItems first, so the indexing that follows sees the padded list.
		return slot > items.Count ? null : mItems[slot];
	}

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot <= maxItemCount)
		{
			InvGameItem old = items[slot];
			mItems[slot] = item;
			// Every replacement raises SLOT_UPDATE, so Fill raises it once per item.
			PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "SLOT_UPDATE");
			return old;
		}
		// For an out-of-range slot nothing is stored and the given item is handed back.
		return item;
	}
	
	public void Build (int StorageSize)
	{
		// A size change destroys every existing slot and forces a full rebuild; the same size
		// after a build does nothing.
		if(maxItemCount != StorageSize){
			isBuilt = false;
			foreach(var slot in slotlist)
				Destroy(slot.gameObject);
			slotlist = new List<UIStorageSlot>();
			slotgrid.Reposition();
		}
		if (template != null && !isBuilt)
		{
			maxItemCount = StorageSize;
			for (int i = 1; i <= StorageSize; ++i)
			{
				GameObject go = NGUITools.AddChild(slotgrid.gameObject, template);
				UIStorageSlot dd = go.GetComponent<UIStorageSlot>();
				slotlist.Add(dd);
				if (dd != null)
				{
					dd.storage = this;
					dd.slot = i;
				}
				// Slots stay hidden until Fill switches them on, unless needShowAll is set.
				if(!needShowAll)
					go.SetActive(false);
			}
			isBuilt = true;
			ResetScrollView();
		}

	}

    //按照不同状态的模式进行包裹构建
    public void Bulid_Sunny(int StorageSize)
    {
        // The first call builds StorageSize slots, and later calls only grow the grid. Example: 40
        // then 48 appends 8 slots and renumbers all 48, and a later 44 builds nothing.
        if (_isFirstBuild)
        {
            _curNumCell = StorageSize;
            _curNumCell_2 = StorageSize;
            _isFirstBuild = false;
            _isNeedBuild = true;
        }
        else
        {
            if (_curNumCell < StorageSize)
            {
                _curNumCell_2 = StorageSize - _curNumCell;
                _curNumCell = StorageSize;
                _isNeedBuild = true;
            }
        }

        // maxItemCount is never lowered here.
        maxItemCount = Mathf.Max(maxItemCount, _curNumCell);

        if (template != null && _isNeedBuild)
        {
            for (int i = 1; i <= _curNumCell_2; ++i)
            {
                GameObject go = NGUITools.AddChild(slotgrid.gameObject, template);
                UIStorageSlot dd = go.GetComponent<UIStorageSlot>();

                slotlist.Add(dd);
                if (!needShowAll)
                    go.SetActive(false);
            }

            // Renumbers every slot from 1 so that appended slots continue the sequence.
            for (int i = 0; i < slotlist.Count; i++)
            {
                slotlist[i].storage = this;
                slotlist[i].slot =  i + 1;
            }
            isBuilt = true;
            ResetScrollView();
            _isNeedBuild = false;
        }
    }


	
	/// <summary>
	/// Fills the storage with items contained withing the passed list.
	/// </summary>
	
	public void Fill (List<InvGameItem> itemlist)
	{
		//判断是不是在集合内
		if (itemlist.Count <= maxItemCount)
		{
			ClearStorageContent();
			//计算需要显示的栏位数量
			activeSlotnum = CalViewSlotFormList(itemlist);
			// Is -1 only when the highest location exceeds maxItemCount; in that case no slot or
			// item is touched, but the callback below still runs.
			if(activeSlotnum != -1){
				//执行开启slot操作
				for(int i = 0; i < activeSlotnum; ++i){
					if(i < slotlist.Count)
						slotlist[i].gameObject.SetActive(true);
				}
				foreach (InvGameItem item in itemlist)
				{
					// Each item is placed by its own location rather than by list order, so gaps
					// stay null.
					Replace(item.location, item);
				}
				foreach (UIStorageSlot i in slotlist){
					i.isNeedPress2 = isNeedPress3;
                    //如果不需要slot的tipsObj的话则替换为此界面的tipsObj
					if(tipsObj != null) i.tipsplace2 = tipsObj;
					i.UpdateSlotContent();
				}
				
				slotgrid.Reposition ();
			}
		}
		// Runs whether or not the list fit.
		if(OnStorageFillFinish != null)
			OnStorageFillFinish(gameObject);
	}
	
	public void ResetScrollView(){
		// Uses Unity's Invoke by method name with zero delay, so the reset is deferred rather than
		// run inside this call, and renaming mResetScrollView would break it.
		Invoke("mResetScrollView",0);
		
	}
	void mResetScrollView()
	{
		if (scrollviewContainer != null)
		{
			slotgrid.Reposition();
			scrollviewContainer.ResetPosition();
		}
	}
	
	public void ClearStorageContent ()
	{
		// Replaces the list; the items getter pads it again on the next access.
		mItems = new List<InvGameItem>();
	}
	
	public void ResetStorageView ()
	{
		if(!needShowAll)
			foreach (UIStorageSlot i in slotlist)
			{
				i.gameObject.SetActive(false);
			}
	}
	
	private int CalViewSlot (int count)
	{
		// Example with pageSlotnum 20 and a row length of 4: a count of 23 gives ceil(5.75) = 6
		// rows, which is 24 slots; any count up to 20 gives 20, and a count above maxItemCount
		// gives -1.
		int slotnum = pageSlotnum;
		//判断物品数目是否小于maximum
		if (count <= maxItemCount){
			if(count > pageSlotnum){
				float n = count / (float)storageSlotlength;
				slotnum = Mathf.CeilToInt(n) * storageSlotlength;	
			}
			return slotnum; //查看方法是否需要大于maximum
		}
		else return -1;
	}
	
	private int CalViewSlotFormList(List<InvGameItem> itemlist){
		// Starting at 1 means an empty list still shows one page.
		int maxloc = 1;
		foreach(InvGameItem item in itemlist){
			if(item.location > maxloc){
				maxloc = item.location;
			}
		}
		return CalViewSlot(maxloc);
	}
	public enum StorageMode
	{
		None,
		Normal,
		Trade ,
		QuickShop,
		QuickShopLeft,
		Warehouse,
		Setting,
		_LastNotUse,
		
	}
}
