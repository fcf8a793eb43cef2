/*
 * Runs the sell page, which has a paged grid of the player's unbound items and a list of the
 * player's own auction listings. Storage items come from gem storage plus backpack, filtered to
 * bind 0, and are shown 30 per page. Dragging the grid changes pages. UpdateData dispatches on the
 * UpdateType in args[0]. An auction-list update also schedules a storage refresh half a second
 * later. OnEnable asks the auction manager for the player's listings after 0.2 seconds.
 */
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class SellConfigView : UIViewBase, IViewDataUpdate {
    public UIGrid gridAuctionList;
    public GameObject pageTogTemplate;
    public GameObject auctionItemTemplate;
    public UIGrid gridTogList;
    public UIButton btnReposition;
    public UIItemStorage storage;
    public UIToggle togCancelStorage;
    private int maxpage = 0;
    public UIScrollView storagePanel;

    public enum UpdateType {
        UpdataStorage = 0,
        UpdateAuctionList
    }

    private List<AuctionItemView> auctionItemList = new List<AuctionItemView>();
    private int currentPage = 1;
    private int pageLength = 30;
    private List<InvGameItem> mItemList = new List<InvGameItem>();
    private List<UIToggle> pageTogItemList = new List<UIToggle>();

    /// <summary>
    /// args[0] is unboxed as int, so it may be passed as an int or an UpdateType. UpdateAuctionList
    /// also needs a List&lt;AuctionItemInfo&gt; in args[1]. The method returns true in both
    /// branches.
    /// </summary>
    public bool UpdateData(params object[] args) {
        UpdateType type = (UpdateType)(int)args[0];
        if (type == UpdateType.UpdataStorage) {
            List<InvGameItem> allItems = new List<InvGameItem>();

            foreach (InvGameItem item in ManagerTemplate<ItemManager>.instance.GemStorageList) {
                allItems.Add(item);
            }

            foreach (InvGameItem item in ManagerTemplate<ItemManager>.instance.BackpackList) {
                allItems.Add(item);
            }

            // Only items whose miteminfo.bind is 0 reach the grid.
            List<InvGameItem> sellableItems = allItems.FindAll((InvGameItem e) => {
                return e.miteminfo.bind == 0;
            });
            UpdateStoragePage(sellableItems);
        }
        else if (type == UpdateType.UpdateAuctionList) {
            UpdateAuctionItemList((List<AuctionItemInfo>)args[1]);
            // The string must match the method name DelayUpdateStorage, which re-enters UpdateData
            // for the storage refresh.
            Invoke("DelayUpdateStorage", 0.5f);
        }
        return true;
    }

    void DelayUpdateStorage() {
        UpdateData(UpdateType.UpdataStorage);
    }

    /// <summary>
    /// Rows are pooled. The first call creates 10, and every call blanks all rows and then fills
    /// one per listing, adding rows when there are more listings. For example, 3 listings leave 7
    /// blank rows visible, while 12 listings grow the pool to 12.
    /// </summary>
    void UpdateAuctionItemList(List<AuctionItemInfo> auctionSelfInfoList) {
        if (auctionItemList.Count == 0) {
            for (int index = 0; index < 10; index++) {
                GameObject gameObj = NGUITools.AddChild(this.auctionItemTemplate.gameObject.transform.parent.gameObject, this.auctionItemTemplate);
                auctionItemList.Add(gameObj.GetComponent<AuctionItemView>());
                auctionItemList[index].gameObject.SetActive(true);
                auctionItemList[index].SetData(null);
            }
        }

        foreach (AuctionItemView item in auctionItemList) {
            item.gameObject.SetActive(true);
            item.SetData(null);
        }

        for (int index = 0; index < auctionSelfInfoList.Count; index++) {
            if (auctionItemList.Count <= index) {
                GameObject gameObj = NGUITools.AddChild(this.auctionItemTemplate.gameObject.transform.parent.gameObject, this.auctionItemTemplate);
                auctionItemList.Add(gameObj.GetComponent<AuctionItemView>());
            }

            auctionItemList[index].gameObject.SetActive(true);
            auctionItemList[index].SetData(auctionSelfInfoList[index]);
        }

        gridAuctionList.Reposition();
    }


    void Start() {
        Pool.GetComponent<UIEventListener>(btnReposition).onClick = this.OnClickBtnReposition;
        // The slot count equals pageLength, so one page fills the storage grid.
        int storageCount = 30;
        storage.Build(storageCount);
        UpdateData(UpdateType.UpdataStorage);
        UpdateAuctionItemList(ManagerTemplate<AuctionManager>.instance.sellinfolist);
        storagePanel.onDragFinished_St = DragBackPack;
    }

    void OnEnable() {
        Invoke("GetSelfAuctionItemList", 0.2f);
    }
    void GetSelfAuctionItemList() {
        ManagerTemplate<AuctionManager>.instance.GetSelfAuctionItemList();
    }

    void OnClickBtnReposition(GameObject go) {
        UpdateData(UpdateType.UpdataStorage);
    }

    /// <summary>
    /// Drags under 0.2 in magnitude are ignored. A negative value moves to the next page and a
    /// positive value to the previous one, then the panel snaps back.
    /// </summary>
    void DragBackPack(float m) {
        if (System.Math.Abs(m) > 0.2) {
            if (m < 0) {
                OnClickbtnNextPage(null);
            }
            else {
                OnClickbtnLastPage(null);
            }
            storagePanel.ResetPosition();
        }
    }

    public void UpdateStoragePage(List<InvGameItem> itemlist) {
        mItemList = itemlist;
        int count = mItemList.Count;
        maxpage = SimpleCalculator.CalMaxPage(count, pageLength);
        // Clamps the page into 1..maxpage, and the outer Max keeps it at 1 even if maxpage is 0.
        // For example, page 3 with maxpage 2 becomes 2.
        currentPage = Math.Max(1, Math.Min(currentPage, maxpage));
        ShowStoragePage(currentPage);
        InitPageTogList(maxpage);
    }

    private void ShowStoragePage(int page) {
        // The page's slice starts at (page - 1) * 30, so page 3 begins at index 60. Its length
        // comes from WorkOutPageDataNum.
        int nedCount = SimpleCalculator.WorkOutPageDataNum(page, pageLength, mItemList.Count);
        List<InvGameItem> list = mItemList.GetRange((page - 1) * pageLength, nedCount);
        List<InvGameItem> showlist = new List<InvGameItem>();
        int tempLocation = 1;
        foreach (InvGameItem item in list) {
            // Each shown entry is a new InvGameItem built from the same miteminfo with location
            // set to 1, 2, 3 and so on. Slots are therefore numbered per page whatever the item's
            // stored location.
            showlist.Add(new InvGameItem(item.miteminfo));
            showlist[showlist.Count - 1].location = (short)tempLocation;
            tempLocation = tempLocation + 1;
        }

        togCancelStorage.value = true;
        storage.Fill(showlist);


        // The guard matters because UpdateStoragePage shows the page before InitPageTogList
        // creates the toggles.
        if (pageTogItemList.Count > (page - 1)) {
            pageTogItemList[(page - 1)].value = true;
        }
    }


    /// <summary>
    /// Hides every page toggle, then shows the first `page` of them, creating more from the
    /// template when the list is too short.
    /// </summary>
    void InitPageTogList(int page) {
        foreach (UIToggle tog in pageTogItemList) {
            tog.gameObject.SetActive(false);
        }

        for (int i = 0; i < page; i++) {
            if (pageTogItemList.Count <= i) {
                GameObject gameObj = NGUITools.AddChild(this.pageTogTemplate.gameObject.transform.parent.gameObject, this.pageTogTemplate);
                pageTogItemList.Add(gameObj.GetComponent<UIToggle>());
            }
            pageTogItemList[i].gameObject.SetActive(true);
        }

        gridTogList.Reposition();
    }

    /// <summary>
    /// Bounded at page 1; moving to the previous page re-renders the grid.
    /// </summary>
    private void OnClickbtnLastPage(GameObject go) {
        if (currentPage > 1) {
            currentPage--;
            ShowStoragePage(currentPage);
        }
    }

    /// <summary>
    /// Bounded at maxpage, so with no items (maxpage 0) it never advances.
    /// </summary>
    private void OnClickbtnNextPage(GameObject go) {
        if (currentPage < maxpage) {
            currentPage++;
            ShowStoragePage(currentPage);
        }
    }


}
