/*
 * Shows the first-recharge gift with id 10001. The button follows the gift state, up to six valid
 * gift items are listed, and the picture is WingManager's first-recharge wing.
 */
using UnityEngine;

using Config;
using PureMVC.Patterns;

public class NewFirstRechargePanel : NewActivityChild
{
	private const int MAX_ITEM_COUNT = 6; 
	public PoolViewItem poolItmes;
	public UIButton button;
	private UILabel buttonText;
	public UITexture pic;
	private TextureAssetLoader picLoader;

	/// <summary>
	/// Awake runs before the inherited OnEnable, so buttonText is cached before the first
	/// UpdateButton call.
	/// </summary>
	void Awake()
	{
		buttonText = button.GetComponentInChildren<UILabel> ();
	}

	private TextureAssetLoader PicAssetLoader
	{
		get
		{
			// Looks the loader up on every read and adds one to pic when there is none.
			picLoader = pic.GetComponent<TextureAssetLoader> ();
			if (picLoader == null)
			{
				picLoader = pic.gameObject.AddComponent<TextureAssetLoader> ();
				
			}
			return picLoader;
		}
	}

	protected override void OnUpdatePanel ()
	{
		UpdateButton ();

		UpdateItems ();

		UpdateWing ();
	}

	void UpdateWing()
	{
		PicAssetLoader.SetAsset (WingManager.instance.firstRechargeWing.panelResourceId);
	}

	void UpdateButton()
	{
		switch (GiftManager.instance.GetGiftState (10001))
		{
		case GiftManager.GiftState.CAN_GET:
			buttonText.text = "领  取";
			Pool.GetComponent<UIEventListener>(button).onClick = go => {
				Facade.Instance.SendNotification(GiftCommand.NAME, 10001, "get_gift_req");
			};
			button.isEnabled = true;
			break;
		case GiftManager.GiftState.CANT_GET:
			buttonText.text = "充  值";
			Pool.GetComponent<UIEventListener>(button).onClick = go => {
                // The close parameter names the panel to return to and carries this object's key
                // index as its function string.
                CloseParam param = new CloseParam();
                param.name = "UI/Prefab/LastActivity/LastActivityComPanel";
                param.funEx = LastActivityComPanel.getKeyIndex(this.gameObject.name).ToString();
                Facade.Instance.SendNotification("recharge_show_panel", param);
			};
			button.isEnabled = true;
			break;
		case GiftManager.GiftState.HAS_GET:
			buttonText.text = "已领取";
			button.isEnabled = false;
			break;
		}
	}

	void UpdateItems()
	{
		GiftData gift = GiftManager.instance.GetData (10001);

		poolItmes.Init ();

		int index = 0;

		gift.itemList.ForEach (e => {

			// Returning from the lambda skips only this element. index counts the items shown, so
			// invalid goods take no slot; for seven items where the second is invalid, items 1, 3,
			// 4, 5, 6 and 7 are shown.
			if(index >= MAX_ITEM_COUNT)
			{
				return;
			}

			if (!ItemManager.instance.IsValidGoods (e.gid))
				return;

			index++;

			ClonePrefab cp = poolItmes.Add<ClonePrefab>();
			CommonItemSlot item = cp.GetObject<CommonItemSlot>(true);
			CommonItem goods = new CommonItem (e.gid , (short)e.number);
			item.isLocalItemNameShow = true;
			item.UpdateCommonItemSlot (goods);
			item.border.gameObject.SetActive (true);
		});
		poolItmes.Reposition();
	}


}
