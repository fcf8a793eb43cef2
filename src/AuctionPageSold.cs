/*
 * Drives the sold page. Its button opens the put-on-shelf page unless AuctionManager reports that
 * the player's shelf is full. ShowLog rebuilds a text log from AuctionManager.loglist, formatting
 * each entry's date, goods name and count through localized templates.
 */
using UnityEngine;
using PureMVC.Patterns;

public class AuctionPageSold : MonoBehaviour
{
    public AuctionShelf shelf;
    public UILabel txtLog;
    public UIButton btnActivePutPage;
    public GameObject putPage;
    // Use this for initialization 
    void Start ()
    {
        // Assigns with = so any earlier click listener on this button is replaced.
        Pool.GetComponent<UIEventListener>(btnActivePutPage).onClick = OnClickbtnActivePutPage;
	}

    void OnClickbtnActivePutPage(GameObject go)
    {
        // When the shelf is full, tip 233 is shown instead of opening the put page.
        if (ManagerTemplate<AuctionManager>.instance.isSelfAuctionShelfFull())
        {
            TipsManager.ShowTip(233);                      
        }
        else
        {
            Facade.Instance.SendNotification("AUCTION_OPEN_PUT_PAGE");
        }
    }

    public void ShowLog()
    {
        // With no label assigned the method does nothing.
        if (txtLog != null)
        {
            string loginfo = string.Empty;

            foreach(NetProtocol.AuctionLog log in ManagerTemplate<AuctionManager>.instance.loglist)
            {
                var cfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(log.item_type);
                // Only the month and day of the operation time reach the COMMON_DATE_1 template.
                var opdatetime = TimeManager.GetTime(log.op_time.ToString());
                string optime = PrireLin.Managers.OTManager.instance.GetOT("COMMON_DATE_1", new string[] { opdatetime.Month.ToString(), opdatetime.Day.ToString() });
                // op_type 1 and 2 use templates with different argument orders (date first versus
                // date last); any other type adds no line.
                switch (log.op_type)
                {
                    case 1:
                        string buylogstr = PrireLin.Managers.OTManager.instance.GetOT("AUCTION_BUY_LOG_NEW", new string[] { optime, cfg.goodsName, log.num.ToString() });
                        loginfo += buylogstr+ "\n";
                        break;
                    case 2:
                        string soldlogstr = PrireLin.Managers.OTManager.instance.GetOT("AUCTION_SOLD_LOG_NEW", new string[] {cfg.goodsName, log.num.ToString(),optime });
                        loginfo += soldlogstr+"\n";
                        break;
                }
            }
            // An empty loglist leaves the label blank; otherwise every line, including the last,
            // ends with a newline.
            txtLog.text = loginfo;
        }
    }
}
