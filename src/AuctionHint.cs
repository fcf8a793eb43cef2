/*
 * Popup that reports the outcome of a buy. It shows either the success or the fail section, and on
 * success fills in the item name and total cost. Either button re-requests the auction page last
 * recorded on AuctionManager and then hides the popup.
 */
using UnityEngine;
using NetProtocol;

public class AuctionHint : MonoBehaviour
{

    public GameObject SuccessHint;
    public GameObject FailHint;

    public UILabel txtItemName;
    public UILabel txtCostGold;

    public UIButton btnClose;
    public UIButton btnConfirm;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnClose;
    }

    private void OnClickbtnClose(GameObject go)
    {
        // Reopens the same page, type and parameter stored on AuctionManager, so the listing
        // refreshes at the current position.
        ManagerTemplate<AuctionManager>.instance.GotoAuction(ManagerTemplate<AuctionManager>.instance.PageInfoCurrent,ManagerTemplate<AuctionManager>.instance.PageInfoType,ManagerTemplate<AuctionManager>.instance.PageInfoPram);

        gameObject.SetActive(false);
    }

    public void UpdateAuctionHint(bool result,AuctionItemInfo info)
    {
        gameObject.SetActive(true);

        SuccessHint.SetActive(result);
        FailHint.SetActive(!result);

        if (result)
        {
            UpdateSuccess(info);
        }

    }

    private void UpdateSuccess(AuctionItemInfo info)
    {
        // Builds a temporary InvGameItem from the type id alone, only to look up the configured
        // goods name.
        InvGameItem temp = new InvGameItem(info.item_type, 0, 0);

        txtItemName.text = temp.itemcfg.goodsName;
        // Total cost is quantity times unit price: 5 items at 20 shows 100.
        txtCostGold.text = (info.num * info.unit_price).ToString();

    }


}
