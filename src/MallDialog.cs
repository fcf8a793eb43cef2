/*
 * Drives the mall purchase dialog, where the player picks a currency slot and a quantity for one
 * shop item, sees the total and sends a buy request. Init stores the item and, after a short
 * delay, OnInit builds the currency toggles, resets the quantity to one and fills the item slot.
 * CurrentNo and CurrentNum are linked setters: changing either one recomputes Sum from the chosen
 * currency's unit price and updates the labels. The nested OpenOption carries open or close
 * requests through the "mall_show_dialog" notification, and it can fetch a mall page through
 * MallCommand.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using JsonFx.Json;
using Module.Log;
using NetProtocol;

public class MallDialog : MonoBehaviour {
	/// <summary>
	/// Payload for "mall_show_dialog". It holds either a shop item to show, given as info or as
	/// mall type plus item id, or a close flag.
	/// </summary>
	public class OpenOption {
		public int mallType;
		public int shopItemID;
		public MallShopInfo mallShopInfo;
		
		// 是否关闭当前界面
		private bool isClose;
		public bool IsClose {
			get	{return isClose;}
			set { isClose = value; }
		}

		/// <summary>
		/// Returns the info passed to Open when there is one. Otherwise it looks up the item whose
		/// id is shopItemID in the cached list for mallType, and gives null when that page has no
		/// data yet or the id is absent.
		/// </summary>
		public MallShopInfo Info {
			get {
				if (mallShopInfo == null) {
					MallShoplistResp data = ManagerTemplate<MallManager>.instance.GetData(mallType);
					if (data == null) {
						return null;
					}

					List<MallShopInfo> list = new List<MallShopInfo>(data.list);
					return list.Find(e => e.id == shopItemID);
				}
				return mallShopInfo;
			}
		}
		
		// 是否已经请求过数据了
		private bool isRequest;

		/// <summary>
		/// Sends the page info request for mallType at most once per option. Setting IsRequesting
		/// to false lets it be sent again.
		/// </summary>
		public void Request(){
			if (isRequest) {
				return;
			}
			isRequest = true;
			Facade.Instance.SendNotification (MallCommand.NAME, mallType, "mall_page_info_req");
		}

		public bool IsRequesting {
			get { return isRequest;}
			set {
				isRequest = value;
			}
		}

	}

	public ClonePrefab cloneItem;
	public UILabel itemName;
	public UILabel itemDesc;
	public UIInput buyNum;
	public UILabel txtSum;
	public UIButton add;
	public UIButton sub;
	public UIButton recharge;
	public UIButton buy;
	public UIButton close;

	public UISprite icon;

	public List<MallCheckBox> selectList;

	/// <summary>
	/// Shop item on display. Init sets it, and every setter below reads it.
	/// </summary>
	private MallShopInfo _data;

	// 编号对应位置
	private Dictionary<int, int> selectNoDict;
	
	// 位置对应编号
	private Dictionary<int, int> selectDict;

	/// <summary>
	/// -99 means no quantity has been set yet, so CurrentNo does not recompute Sum until InitBuyNum
	/// runs.
	/// </summary>
	private int _currentNum = -99;

	private int sum = -1;

	private int _currentNo = -1;

	private CommonItemSlot item
	{
		get { return cloneItem.GetObject<CommonItemSlot>(true); }
	}

	// 静态函数，开启对话框
	public static OpenOption Open(int mallType, int shopItemID){
		var opt = new OpenOption ();
		opt.mallType = mallType;
		opt.shopItemID = shopItemID;

		return opt;
	}

	// 静态函数，开启对话框
	public static OpenOption Open(MallShopInfo mallShopInfo){
		var opt = new OpenOption ();
		opt.mallShopInfo = mallShopInfo;
		return opt;
	}

	public static OpenOption Close(){
		var opt = new OpenOption ();
		opt.IsClose = true;
		return opt;
	}

	/// <summary>
	/// Clamps the value to 1..99 and then to max_count, so 120 with a max_count of 50 becomes 50. A
	/// value above the remaining shop or personal limit is kept but shown in red, for example 5
	/// with 3 remaining. Sum is then the quantity times the unit price of the currency that
	/// CurrentNo selects, so CurrentNo must already name a listed currency.
	/// </summary>
	private int CurrentNum {
		get{return _currentNum;}
		set{
			// This check runs before clamping. A fresh dialog relies on the -99 sentinel so that
			// the first assignment of 1 goes through.
			if (_currentNum == value) {
				return;
			}

			if (value <= 1) {
				value = 1;
			}

			if (value > 99) {
				value = 99;
			}

			int maxCount = _data.max_count <= 99 ? _data.max_count : 99;

			if (value > maxCount) {
				value = maxCount;
			}

			maxCount = GetMaxCount (maxCount);

			Color c = Color.white;
			
			if (value > maxCount) {
				c = Color.red;
			}

			_currentNum = value;
			buyNum.value = value.ToString ();
			buyNum.label.color = c;

			WhichCurrencys w = new List<WhichCurrencys> (_data.which_currencys).Find(e => e.no == CurrentNo);

			Sum = _currentNum * w.currency_value;
		}
	}

	/// <summary>
	/// Lowers maxCount to the remaining count of each active limit. A rule_type of 0 means no
	/// limit.
	/// </summary>
	private int GetMaxCount(int maxCount){
		if (_data.shop_rules.rule_type != 0) {
			maxCount = _data.shop_rules.remaincount <= maxCount ? _data.shop_rules.remaincount :maxCount;
		}
		
		if (_data.person_rules.rule_type != 0) {
			maxCount = _data.person_rules.remaincount <= maxCount ? _data.person_rules.remaincount : maxCount;
		}

		return maxCount;
	}

	/// <summary>
	/// Checks the current quantity against the same limits as GetMaxCount before a purchase.
	/// </summary>
	public bool CheckCurrentNum(){

		if (_data.shop_rules.rule_type != 0 && CurrentNum > _data.shop_rules.remaincount) {
			return false;
		}
		
		if (_data.person_rules.rule_type != 0 && CurrentNum > _data.person_rules.remaincount) {
			return false;
		}

		return true;
	}

	private int Sum{
		get {
			return sum;
		}
		set {
			if (value == sum) {
				return;
			}

			sum = value;
			txtSum.text = sum.ToString ();
		}
	}

	/// <summary>
	/// Selects a currency by its number. The icon follows the slot position, so gold shows GG_TB_1
	/// and bind gold shows GG_TB_2.
	/// </summary>
	private int CurrentNo{
		get {return _currentNo;}
		set {
			if (value == _currentNo) {
				return;
			}

			_currentNo = value;
			icon.spriteName = GetSpriteName (value);
			if (_currentNum != -99) {
				Sum = _currentNum * new List<WhichCurrencys> (_data.which_currencys).Find (e => e.no == value).currency_value;
			}
			// Checkbox states are updated after a short delay through Selected.
			Invoke ("Selected", 0.05f);
		}
	}

	private string GetSpriteName(int value){
		return "GG_TB_" + (1 + selectNoDict [value]);
	}

	/// <summary>
	/// Checks only the box at the selected currency's slot and unchecks all the others.
	/// </summary>
	private void Selected(){
		int index = selectNoDict[CurrentNo];
		for (int i = 0; i < selectList.Count; i++) {
			selectList[i].IsChecked = index == i;
		}
	}

	// Use this for initialization
	void Start () {
		Pool.GetComponent<UIEventListener>(add).onClick = OnAddNum;
		Pool.GetComponent<UIEventListener>(sub).onClick = OnSubNum;
		Pool.GetComponent<UIEventListener>(recharge).onClick = OnRecharge;
		Pool.GetComponent<UIEventListener>(buy).onClick = OnBuy;
		Pool.GetComponent<UIEventListener>(close).onClick = OnClose;
	}


	/// <summary>
	/// Runs when the quantity input changes. An empty field disables buying; otherwise the typed
	/// number goes through the clamping setter.
	/// </summary>
	public void OnChange () {
		if(buyNum.label.text.Length == 0){
			buy.isEnabled = false;
			return;
		}


		CurrentNum = int.Parse (buyNum.label.text);

		if(CurrentNum == 0){
			buy.isEnabled = false;
		}else{
			buy.isEnabled = true;
		}
	}

	/// <summary>
	/// Setup is deferred by 0.05 seconds through OnInit.
	/// </summary>
	internal void Init(MallShopInfo mallShopInfo){
		_data = mallShopInfo;

		Invoke ("OnInit", 0.05f);
	}

	/// <summary>
	/// The order matters. InitToggle sets CurrentNo before the setter in InitBuyNum looks up the
	/// unit price, and InitItemInfo reads the quantity that results.
	/// </summary>
	private void OnInit(){
		InitToggle ();
		InitBuyNum ();
		InitItemInfo ();
	}

	private void InitBuyNum(){
		// Resetting the backing fields makes the next assignment and the Sum label update run even
		// when the values match the previous item.
		_currentNum = -99;
		sum = -1;
		CurrentNum = 1;
	}

	private void InitItemInfo(){
		Config.Goodscfg g = ManagerTemplate<ItemManager>.instance.GetGoodsCfg (_data.goods_id);

		itemDesc.text = g.intro;

		// Remaining count shown on the slot after this purchase: 5 left with 2 chosen shows 3. It
		// is -1 when no personal limit applies.
		int remain = -1;
		if (_data.person_rules.rule_type != 0) {
			remain = _data.person_rules.remaincount - CurrentNum;	
		}

		CommonItem ci = new CommonItem (_data.goods_id, (short)remain);
		ci.isNeedTips = false;
		ci.itemNameLabel = itemName;

		item.UpdateCommonItemSlot (ci);
	}

	/*
	 * 初始化界面toggle部分
	 * */
	private void InitToggle(){
		// Gold goes to slot 0 and bind gold to slot 1; other currency types get no slot. Gold
		// always becomes the selection, while bind gold is picked only if no gold came before it,
		// so gold wins whatever the list order.
		bool hasChoose = false;
		_currentNo = -1;
		selectNoDict = new Dictionary<int, int> ();
		selectDict = new Dictionary<int, int>();

		// Every box starts unchecked and disabled. Only slots that receive a currency below are
		// enabled.
		selectList.ForEach (e => {
			e.IsChecked = false;
			e.IsEnabled = false;
		});

		List<WhichCurrencys> list = new List<WhichCurrencys> (_data.which_currencys);

		list.ForEach (e => {
			var currencyType = e.currency_type;
			switch(currencyType){
			case "gold":
				selectNoDict[e.no] = 0;
				selectDict[0] = e.no;
				selectList[0].IsEnabled = true;
				CurrentNo = e.no;
				hasChoose = true;
				selectList[0].OnClick = OnToggleClick;
				break;
			
			case "bind_gold":
				selectNoDict[e.no] = 1;
				selectDict[1] = e.no;
				selectList[1].IsEnabled = true;
				selectList[1].OnClick = OnToggleClick;
				if(!hasChoose){
					CurrentNo = e.no;
				}
				break;
			}
		});

	}
	
	/// <summary>
	/// Maps the position of the clicked checkbox back to its currency number.
	/// </summary>
	private void OnToggleClick(GameObject go){
		int index = selectList.FindIndex (
			e => e.gameObject == go
		);

		CurrentNo = selectDict [index];
	}

	/////////////////////////共用处理
	private void OnClose(GameObject go){
		Facade.Instance.SendNotification ("mall_show_dialog", MallDialog.Close());
	}

	/// <summary>
	/// The checks run in this order: full backpack, enough of the chosen currency for quantity
	/// times unit price (3 at 20 needs 60), then the remaining limits. Only after all of them pass
	/// is the buy request sent.
	/// </summary>
	private void OnBuy(GameObject go){
		if (ManagerTemplate<ItemManager>.instance.isBackpackFull ()) {
			TipsManager.ShowTip(201);
			return;
		}

		WhichCurrencys w = new List<WhichCurrencys> (_data.which_currencys).Find (e => e.no == CurrentNo);

		if (w.currency_type == "bind_gold" && PlayerManager.me.bind_gold < (CurrentNum * w.currency_value)) {
			TipsManager.ShowTip (2321, new string[]{ "绑定元宝" });
			return;
		}
		
		if (w.currency_type == "gold" && PlayerManager.me.gold < (CurrentNum * w.currency_value)) {
			TipsManager.ShowTip (2321, new string[]{ "元宝" });
			return;
		}

		if (!CheckCurrentNum ()) {
			TipsManager.ShowTip (314);
			return;
		}

		MallBuyshopReq req = new MallBuyshopReq ();
		req.shopid = _data.id;
		req.number = CurrentNum;
		req.currency_no = (byte)CurrentNo;

		Facade.Instance.SendNotification (MallCommand.NAME, req, "mall_buy_req");
	}

	private void OnRecharge(GameObject go){
		Facade.Instance.SendNotification("recharge_show_panel");
	}

	/// <summary>
	/// The setter keeps the quantity at 1 or more. The slot is refreshed so its remaining count
	/// matches.
	/// </summary>
	private void OnSubNum(GameObject go){
		CurrentNum -=1;
		InitItemInfo ();
	}

	private void OnAddNum(GameObject go){
		CurrentNum +=1;
		InitItemInfo ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	
}
