/*
 * Loads the auction config table at init into sellConfigData for other code to read; dispose only
 * defers to the base.
 */
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using Config;

public class SellManager : ManagerTemplate<SellManager>
{
    public DataAuctionTbl sellConfigData;


    protected override void OnInit()
    {
        sellConfigData = ManagerTemplate<DataManager>.instance.GetData<DataAuctionTbl>(ResConfig.TPL_DATA_AUCTION_CONFIG);
    }
    protected override void OnDispose()
    {
        base.OnDispose();
    }

}
