/*
 * Handles a storage slot on the sell page. Clicking an occupied slot opens a tips popup with one
 * button keyed "sj". Choosing it closes the tips, opens the sell config panel and hands it this
 * slot's item.
 */
using UnityEngine;
using NetProtocol;

public class SellItemSlot : UIStorageSlot {

    public SellItemSlot() {
    }

    void clickbt(string key, NewNormalTips nnt) {
        if (key == "sj") {
            ManagerTemplate<UIManager>.instance.CloseTips();
            // The panel's SellSoldPanel component is null-checked before the slot item is passed
            // on, so a panel without one is left empty.
            GameObject go = ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.SELL_SOLD_CONFIG_PANEL , false , string.Empty , 0 , null , 100);
            SellSoldPanel spanel = go.GetComponent<SellSoldPanel> ();
            if (spanel != null) {
                spanel.SetData (slotItem);
            }
        }
    }

    protected override void OnClickbtnCusSlot(GameObject go) {
        if (slotItem != null) {
            NewNormalTips nnt = ManagerTemplate<UIManager>.instance.CreateTips();
            nnt.CreateBtList(new string[] { "上  架" }, new string[] { "sj" }, clickbt);
            nnt.ShowTips(slotItem);
        }
    }
}
