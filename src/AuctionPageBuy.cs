/*
 * Turns clicks on a list of sort buttons into auction list requests and a sort notification. Start
 * subscribes one handler to every button in sortButtonList. The handler finds the clicked button's
 * position in that list and calls AuctionManager.GotoAuction with a fixed pair of arguments for
 * that position, always passing 1 as the page argument. It then broadcasts AUCTION_SORT_LIST with
 * a price type. The first four buttons also go through HideTween, which uses lastopen and
 * dirtytype to decide whether the previously opened Tweennew entry is played.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class AuctionPageBuy : MonoBehaviour
{
    public List<UIButton> sortButtonList = new List<UIButton>();
    public AuctionShelf shelf;
    public AuctionHint buyhint;
    public UIToggle togCancelSort;
    public UIPlayTween[] Tweennew;
    public UIScrollView nScrView;
    public UITable nGrids; 
    private bool isSame;
    /// <summary>
    /// Index of the Tweennew entry last opened by HideTween; -1 means none yet.
    /// </summary>
    private int lastopen = -1;
    /// <summary>
    /// Holds the lastopen value from the previous HideTween call; while it equals lastopen, the
    /// next call skips playing that tween.
    /// </summary>
    private int dirtytype = -1;
    // Use this for initialization
    void Start ()
    {
        sortButtonList.ForEach(btn =>
            {
                // Uses += so this handler is added next to any listener already on the button
                // instead of replacing it.
                Pool.GetComponent<UIEventListener>(btn).onClick += OnClickbtnSort;
            });
        lastopen = -1;
	}

    void HideTween(int type)
    {
        // Plays the previously opened tween only when it is a valid index, differs from the
        // requested type, and is not the dirty one. Trace: clicks 0 then 1 play Tweennew[0].
        // Clicks 0, 0, 1 play nothing on the last click, because the repeated 0 set dirtytype to 0
        // before lastopen moved to 1.
        if (lastopen >= 0 && lastopen < Tweennew.Length && dirtytype != lastopen && lastopen != type)
            Tweennew[lastopen].Play(true);
        dirtytype = lastopen;
        // lastopen moves only when type is a valid Tweennew index; an out-of-range type leaves it
        // unchanged, although dirtytype has already been updated.
        for(int i = 0; i < Tweennew.Length; i++)
        {
            if(i == type)
            {
                lastopen = type;
                return;
            }
        }
    }

    void OnClickbtnSort(GameObject go)
    {
        // FindIndex returns -1 when go belongs to no listed button, and the range check then makes
        // the click do nothing.
        int index = sortButtonList.FindIndex(btn => btn.gameObject == go);
        if(index >= 0 && index < sortButtonList.Count)
        {
            int priceType = 0;
            // Positions 0-3 pass 1-4 as the second GotoAuction argument with 0 as the third, and
            // they also update the tweens. Positions 4-14 reuse those second arguments with third
            // arguments 1-3 (only 1-2 for 4) and leave the tweens alone.
            switch(index)
            {
                case 0:
                    priceType = 100;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 1, 0);
                    HideTween(0);
                    break;
                case 1:
                    priceType = 200;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 2, 0);
                    HideTween(1);
                    break;
                case 2:
                    priceType = 300;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 3, 0);
                    HideTween(2);
                    break;
                case 3:
                    priceType = -1;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 4, 0);
                    HideTween(3);
                    break;
                case 4:
                    priceType = 100;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 1, 1);
                    break;
                case 5:
                    priceType = 100;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 1, 2);
                    break;
                case 6:
                    priceType = 100;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 1, 3);
                    break;
                case 7:
                    priceType = 200;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 2, 1);
                    break;
                case 8:
                    priceType = 200;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 2, 2);
                    break;
                case 9:
                    priceType = 200;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 2, 3);
                    break;
                case 10:
                    priceType = 300;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 3, 1);
                    break;
                case 11:
                    priceType = 300;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 3, 2);
                    break;
                case 12:
                    priceType = 300;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 3, 3);
                    break;
                case 13:
                    priceType = -1;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 4, 1);
                    break;
                case 14:
                    priceType = -1;
                    ManagerTemplate<AuctionManager>.instance.GotoAuction(1, 4, 2);
                    break;
                // A listed button beyond position 14 makes no request but still sends
                // AUCTION_SORT_LIST with 0.
                default:
                    priceType = 0;
                    break;
            }
            // Sent for every button that was found, after the request call, carrying the price
            // type chosen above.
            Facade.Instance.SendNotification("AUCTION_SORT_LIST",priceType);
        }
    }
}
