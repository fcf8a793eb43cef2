/*
 * Shows one mall entry: its price in one currency, the item slot, hot and new badges, a sold-out
 * mark and any VIP requirement. SetData fills the entry either from the cached page list by index
 * or from a given item. Clicking buy checks the first buy condition and the shop and personal
 * remaining counts, then asks for MallDialog through the "mall_show_dialog" notification.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using JsonFx.Json;
using Module.Log;
using NetProtocol;

public class MallItem : MonoBehaviour {
	//购买条件中的VIP类型
	private const int VIP_LEVEL = 1;

	public UILabel price;
	public ClonePrefab cloneItem;
	public UIButton buyButton;
	public UILabel itemName;
	public UISprite hotIcon;
	public UISprite newIcon;
	public UISprite yuanbaoIcon;
	public UISprite animationIcon;
	public UILabel vipNeed;

	public UISprite buyFinish;

	private CommonItemSlot item
	{
		get { return cloneItem.GetObject<CommonItemSlot>(true); }
	}

	private MallShopInfo _data;

	private int _currentPage; // 当前是哪个子页面

	private int _index;
	
	private GameObject _tipsPlace;

	// Use this for initialization
	void Start () {
		Pool.GetComponent<UIEventListener>(buyButton).onClick = OnBuy;
	}

	///////////////////////////////////购物处理
	private void OnBuy(GameObject go){
		//首先对 购买条件 进行判断
		if (_data.buy_conds.Length != 0) {
			// Only the first condition is checked. Its value appears in tip 323 when it is not
			// met.
			BuyConds bc = _data.buy_conds[0];

			int value = GetSpecialValue(bc);


			if(!CompareConds(value, bc)){
				TipsManager.ShowTip(323, new string[]{bc.value.ToString()});
				return;
			}
		}
		
		// 商品是否販艬完
		if (_data.shop_rules.rule_type != 0 && _data.shop_rules.remaincount == 0) {
			TipsManager.ShowTip(3232);
			return;
		}

		// A rule_type of 0 means unlimited. A limited count of zero in either the shop rule or the
		// personal rule stops the dialog from opening.
		if (_data.person_rules.rule_type != 0 && _data.person_rules.remaincount == 0) {
			TipsManager.ShowTip(3232);
			return;
		}

		// 弹出购推板
		Facade.Instance.SendNotification (
			"mall_show_dialog",  
			MallDialog.Open(_data));
	}

	/// <summary>
	/// Maps opear codes 1 to 5 onto &gt;, &gt;=, ==, &lt;= and &lt;; any other code means !=. For
	/// example, opear 2 with value 3 passes for VIP 3 and above.
	/// </summary>
	private bool CompareConds(int value, BuyConds buyCond){
		switch (buyCond.opear) {
		case 1: //>
			return value > buyCond.value;
		case 2: //>=
			return value >= buyCond.value;
		case 3: // ==
			return value == buyCond.value;
		case 4: // <=
			
			return value <= buyCond.value;
		case 5: // <
			return value < buyCond.value;
		
		default: // !=
			return value != buyCond.value;
		}
	}

	// 根据条件获取金钱，PID,等等
	private int GetSpecialValue(BuyConds buyConds){
		// Only type 1 is known. Any other type yields 0 for the comparison.
		switch (buyConds.type) {
		case VIP_LEVEL:
			return (int)PlayerManager.me.vip;
		}

		return 0;
	}

	public void ShowAnimationIcon(){
		animationIcon.gameObject.SetActive (true);
	}

	/// <summary>
	/// Takes the entry at this position in the cached list for currentPage and hides the animation
	/// icon before delegating to the other overload.
	/// </summary>
	public void SetData(int index, int currentPage, GameObject tipsPlace){
		_index = index;
		_currentPage = currentPage;
		animationIcon.gameObject.SetActive (false);
		SetData (ManagerTemplate<MallManager>.instance.GetData(currentPage).list[index], currentPage, tipsPlace);
	}

	//设置特定商品
	public void SetData(MallShopInfo mallShopInfo, int currentPage, GameObject tipsPlace){

		_data = mallShopInfo;
		_tipsPlace = tipsPlace;
		//物品价格只取第一个
		List<WhichCurrencys> list = new List<WhichCurrencys> (_data.which_currencys);
		WhichCurrencys w = null;
		// Page 1 prices in gold and page 4 in bind gold. Any other page prefers gold and falls
		// back to bind gold.
		switch (currentPage) {
		case 1:
			w = list.Find (e=>e.currency_type == "gold");
			break;
		case 4:
			w = list.Find (e=>e.currency_type == "bind_gold");
			break;
		case 2:
		case 3:
		default:
			w = list.Find (e=>e.currency_type == "gold");
			if(w == null){
				w = list.Find (e=>e.currency_type == "bind_gold");

			}
			break;
		}
		// With no matching currency the method stops here, leaving the slot, badges and VIP label
		// as they were.
		if (w == null) {
			return;
		}
		
		price.text = w.currency_value.ToString ();
		
		// These sprite names match the icons of the dialog's currency slots.
		if (w.currency_type == "gold") {
			yuanbaoIcon.spriteName = "GG_TB_1";
		} else {
			yuanbaoIcon.spriteName = "GG_TB_2";
		}

		// -1 stands for an unlimited count on the slot.
		int remain = -1;
		if (_data.person_rules.rule_type != 0) {
			remain = _data.person_rules.remaincount;	
		}
		
		CommonItem ci = new CommonItem (_data.goods_id, (short)remain);
		// The sold-out mark appears only when a personal limit has reached zero.
		buyFinish.gameObject.SetActive (_data.person_rules.remaincount == 0 && _data.person_rules.rule_type != 0);
		ci.isNeedTips = true;
		ci.showTipsPlace = tipsPlace;
		ci.itemNameLabel = itemName;
		
		item.UpdateCommonItemSlot (ci);

		// Each badge stays visible while its end time is later than the current server time.
		hotIcon.gameObject.SetActive (_data.hot_time > ManagerTemplate<TimeManager>.instance.CurServerTimeSec ());
		newIcon.gameObject.SetActive (_data.new_time > ManagerTemplate<TimeManager>.instance.CurServerTimeSec ());


		////////////////////////////处理vip要求
		if (_data.buy_conds.Length == 0) { // 没有条件
				vipNeed.gameObject.SetActive (false);
			return;
		}

		BuyConds bc = _data.buy_conds[0];
		
		int value = GetSpecialValue(bc);
		
		// NGUI color tags make the requirement green when it is met and red when it is not.
		string color = "[00ff13]";

		if (!CompareConds(value, bc)) {
			color = "[ff0000]";
		}
		
		vipNeed.text = color + "需要:Vip " + bc.value;

		vipNeed.gameObject.SetActive (true);

	}
	
	private void OnClickCommonItemSlot(GameObject go){
	}

}
