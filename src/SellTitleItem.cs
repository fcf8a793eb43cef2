/*
 * A listing column header that drives sorting. Each click cycles upperCount through 1, 2 and 0,
 * shows a rotated arrow for 1 and 2 and hides it for 0, then sends GET_AUCTION_INFO_BY_SORT with
 * itself. The mediator reads SortWay and SortType from the header it receives. The static
 * lastClickTitle means only one header shows an arrow. CleanTitleSortView resets that header and
 * is called on nav, sub-button and search queries.
 */
using Config;
using PureMVC.Patterns;
using System;
using UnityEngine;

public class SellTitleItem : MonoBehaviour
{

    public GameObject objBorder;
    public UILabel txtTitleName;
    public UIButton btnTitle;
    public GameObject spSort;
    public int upperCount = 0;
    public static SellTitleItem lastClickTitle;
    // Use this for initialization
    void Start()
    {
        spSort.SetActive(false);
        Pool.GetComponent<UIEventListener>(btnTitle).onClick = OnClickedTitle;
    }

    public static void CleanTitleSortView()
    {
        if (SellTitleItem.lastClickTitle != null)
        {
            SellTitleItem.lastClickTitle.spSort.gameObject.SetActive(false);
            SellTitleItem.lastClickTitle.upperCount = 0;
        }
    }

    void OnClickedTitle(GameObject go)
    {
        if (SellTitleItem.lastClickTitle != null && SellTitleItem.lastClickTitle != this)
        {
            SellTitleItem.CleanTitleSortView();
        }
        SellTitleItem.lastClickTitle= this;
        // Cycle: 0 to 1 gives SortWay 0 and an arrow at -90, 1 to 2 gives SortWay 1 and 90, and 2
        // to 0 gives SortWay -1 with the arrow hidden.
        this.upperCount = (++this.upperCount % 3);
        spSort.SetActive(upperCount != 0);
        int rotate = this.upperCount == 1 ? -90 : 90;
        // The x and y angles are copied from the header's own transform, and only z carries the
        // direction.
        this.spSort.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotate);
        Facade.Instance.SendNotification(SellHallNotes.GET_AUCTION_INFO_BY_SORT, this);
    }

    public int SortWay { 
        get{
            if(this.upperCount == 0){
                return -1;
            }
            return this.upperCount - 1;
        }
    }

    public int SortType 
    {
        get
        {
            // The sort type is the integer after the first '_' in the GameObject's name, for
            // example 3 from "title_3"; a name without '_' or with a non-numeric part throws.
            string[] typeStrList = gameObject.name.Split(new char[1] { '_' });
            return int.Parse(typeStrList[1]);
        }
    }
}
