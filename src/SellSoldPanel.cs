/*
 * Provides the dialog for listing one item for auction. SetData must run before any button
 * handler, because all of them read itemData. The quantity is kept between 1 and the item's total
 * by SetSoldCount. Selling checks the price text, sends an AuctionPutOnShelvesReq and closes the
 * dialog.
 */
using NetProtocol;
using System;
using UnityEngine;

public class SellSoldPanel : Panel {

	public UILabel txtItemName;
	public GameObject objItemPlace;
	public UILabel txtLimitLv;
	public UILabel txtSoldCount;
	public UILabel txtGold;
	public UIButton btnSub;
	public UIButton btnAdd;
	public UIButton btnAll;
	public UIButton btnSold;
	public UIButton btnCancel;

	private InvGameItem itemData;
	private CommonItemSlot itemSlot;
	private int curCount;

	void Awake() {
		Pool.GetComponent<UIEventListener> (btnSub).onClick = this.OnClickBtnSub;
		Pool.GetComponent<UIEventListener> (btnAdd).onClick = this.OnClickBtnAdd;
		Pool.GetComponent<UIEventListener> (btnAll).onClick = this.OnClickbtnAll;
        Pool.GetComponent<UIEventListener>(btnSold).onClick = this.OnClickbtnSold;
        Pool.GetComponent<UIEventListener>(btnCancel).onClick = this.OnClickbtnCancel;
	}
	
	
	/// <summary>
	/// Resets the quantity to 1 and the price input to "0" on every call. The item slot view is
	/// created once and then reused.
	/// </summary>
	public void SetData(InvGameItem item) {

		itemData = item;
		SetSoldCount (1);
		txtItemName.text = item.itemcfg.goodsName;
		txtLimitLv.text = item.itemcfg.level.ToString();
        txtGold.gameObject.GetComponent<UIInput>().value = "0";
		if (itemSlot == null) {
			itemSlot = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, objItemPlace.gameObject);
		}
		itemSlot.UpdateCommonItemSlot (item, true);
	}

	void SetSoldCount(int count) {
		// The upper bound is applied before the lower one. For example, total 5 with count 7 gives
		// 5, and count 0 gives 1. With total 0, the count first drops to 0 and then rises to 1.
		if (count >= itemData.total) count = itemData.total;
        if (count <= 0) count = 1;

        curCount = count;
		txtSoldCount.text = count.ToString ();
		// Add is disabled at the total and Sub is disabled at 1.
		btnAdd.isEnabled = !(itemData.total == curCount);
		btnSub.isEnabled = !(curCount == 1);
	}

    //取消
	void OnClickbtnCancel(GameObject go) {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.SELL_SOLD_CONFIG_PANEL);
    }

    //上架
    void OnClickbtnSold(GameObject go) {
		// Blank text returns silently. The "0" placed by SetData is not blank; it fails the check
		// below and shows the tip.
		if (txtGold.text.Trim ().Length == 0) {
			return;
		}
		int gold = 0;
		if (!int.TryParse (txtGold.text, out gold) || gold <= 0) {
			TipsManager.ShowTip ("请输入正确的值！");
			return;
		}
		AuctionPutOnShelvesReq req = new AuctionPutOnShelvesReq ();
		req.item_id = itemData.miteminfo.id;
		// The quantity goes as Int16, and the entered price goes as unit_price.
		req.item_num = (Int16)curCount;
		req.unit_price = gold;
		PrireLin.Managers.ProtocolManager.instance.SendMessage (41021, req);
        // The dialog closes right after sending, without waiting for a reply.
        OnClickbtnCancel(null);
    }

    //全部数量
    void OnClickbtnAll(GameObject go) {
		SetSoldCount (itemData.total);
	}

    //加一
	void OnClickBtnAdd(GameObject go) {
		// The pre-increment changes curCount, and SetSoldCount then clamps and reassigns it.
		SetSoldCount (++curCount);
	}

    //减一
    void OnClickBtnSub(GameObject go) {
		SetSoldCount (--curCount);
	}
}
