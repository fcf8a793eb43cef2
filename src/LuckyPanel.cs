/*
 * Shows the lucky warehouse as a grid of reusable slots filled from LuckyProxy.bagItems. A click
 * on one slot claims that item, and the take-all button claims the proxy's whole list. Both go
 * through LuckyBagItem.GetItems, which checks for a free backpack cell before it sends
 * LuckyCommand.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using CodeDrive.Filter;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;
using Random = UnityEngine.Random;

public class LuckyBag : Panel
{
    static bool HasInit = false;
    public UIButton closeButton;
    public UIButton backToLucky;
    public UIButton getAllButton;
    public GameObject itemShow;
    public UIGrid itemGrid;
    public PageNav pageNav;

    /// <summary>
    /// Slot objects are kept across refreshes and only grow in number; spare ones are hidden
    /// instead of destroyed.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();

    protected override void _FirstInit()
    {
        // The close and back buttons share one handler that sends the toggle note, which closes
        // the open bag.
        UIEventListener.VoidDelegate close = go => Facade.Instance.SendNotification(LuckyNotes.SHOW_BAG_PANEL);
        Pool.GetComponent<UIEventListener>(closeButton).onClick = close;
        Pool.GetComponent<UIEventListener>(backToLucky).onClick = close;
        Pool.GetComponent<UIEventListener>(getAllButton).onClick =
            go => LuckyBagItem.GetItems((Facade.Instance.RetrieveProxy(LuckyProxy.NAME) as LuckyProxy).bagItems);
    }

    protected override void _Opened()
    {
        _RefreshPanel();
    }

    /// <summary>
    /// One slot per item of the lucky warehouse, as the server last sent it.
    /// </summary>
    public override void _RefreshPanel()
    {
        var items = (Facade.Instance.RetrieveProxy(LuckyProxy.NAME) as LuckyProxy).bagItems;
        for (int i = 0; i < items.Count; i++)
        {
            // A slot is created only when there are more items than slots. For example, 3 items
            // with 5 slots fill slots 0–2, and the next loop hides slots 3–4.
            if (itemList.Count <= i)
            {
                itemList.Add(NGUITools.AddChild(itemGrid.gameObject, itemShow));
            }
            itemList[i].SetActive(true);
            itemList[i].GetComponent<LuckyBagItem>().Init(items[i]);
        }
        for (int i = items.Count; i < itemList.Count; i++)
        {
            itemList[i].SetActive(false);
        }
        // itemShow is the template that AddChild copies, so it is hidden here; Reposition runs
        // after the active states change so the grid lays out only the visible slots.
        itemShow.SetActive(false);
        itemGrid.Reposition();
    }
}

public class LuckyBagItem : MonoBehaviour
{
    public UISprite icon;
    LuckyItemTypeNum _data;

    public void Init(LuckyItemTypeNum data)
    {
        _data = data;
        // A null entry clears both the click handler and the icon, so the slot cannot claim
        // anything.
        if (data == null)
        {
            Pool.GetComponent<UIEventListener>(icon).onClick = null;
            icon.spriteName = string.Empty;
        }
        else
        {
            Pool.GetComponent<UIEventListener>(icon).onClick = OnGetItem;
            icon.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(data.type);
        }
    }

    void OnGetItem(GameObject go)
    {
        var list = new List<LuckyItemTypeNum>();
        list.Add(_data);
        GetItems(list);
    }

    // One slot's claim and the bag's take-all.
    public static void GetItems(List<LuckyItemTypeNum> list)
    {
        // Needs at least one free cell whatever the list size. For example, with max_cell 40 and
        // use_cell 40 a tip shows and no request is sent.
        if ((ItemManager.backpackInfo.max_cell - ItemManager.backpackInfo.use_cell) < 1)
        {
            TipsManager.ShowTip(201);//  "背包已满"
            return;
        }

        Facade.Instance.SendNotification(LuckyCommand.NAME, list, LuckyNotes.LUCKY_GET_ITEM);
    }
}
