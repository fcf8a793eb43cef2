/*
 * Panel for the gem screen: equipped gem slots, gem storage, the info view and buttons for close,
 * sort, sell and the floor panel. Clicks become PureMVC notifications or UIManager panel calls.
 * The Switch methods, called from outside, set the panel buttons and put the GemInfoView and every
 * storage slot into the same mode. PrepareEquipGem builds a gem's action menu, and ClickTipsBt
 * sends the chosen key to the lock, unlock, equip or show handler.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using System;
using System.Collections.Generic;
using PrireLin.Managers;

public class GemPanel : Panel {

	public UIButton btnClose;
	public UIButton btnFloor;
	
	public GemEquip equip;

	public UIItemStorage storage;
	public GemStorage gStorage;
	public UIButton btnSortStorage;
	public UIButton btnSoldGem;


	public GemInfoView gemInfoView;

	public GameObject fackGemInfo;

	public GemTips gemtips;
	public GameObject TipsPlace;


	public UISprite ateGemSp;
	public UIPlayTween playEatGemTween;
	
	private InvGameItem selectedGem = null;

	/// <summary>
	/// Wires the button listeners and the storage rebuild callback when the panel is first set up.
	/// </summary>
	protected override void _FirstInit () {

		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickClose;
		Pool.GetComponent<UIEventListener>(btnFloor).onClick = OnClickbtnFloor;
		Pool.GetComponent<UIEventListener>(btnSortStorage).onClick = OnClickbtnSortStorage;
		Pool.GetComponent<UIEventListener>(btnSoldGem).onClick = OnClickbtnSoldGem;
		gStorage.OnBuildFinish = OnBuildFinish;
	}
	private void OnClickbtnSoldGem(GameObject go){
		UIManager.instance.ShowUIPanel("UI/Prefab/Gem/GemShopPanel", false, string.Empty, 0, null, 100);
		// Opens the shop and disables the sell button until SwitchSoldMode(false) runs.
		this.SwitchSoldMode(true);
	}
	private void OnClickbtnSortStorage(GameObject go){

		// After the sort request the button stays disabled until the storage rebuild reports back
		// through OnBuildFinish or 20 seconds pass, whichever comes first.
		Facade.Instance.SendNotification(BackPackCommand.NAME, new GoodsSortReq{location = 3}, "ARRANGE_BACKPACK");
		this.btnSortStorage.isEnabled = false;
		this.StartCoroutine(ReactiveSortFunction());
	}
	IEnumerator ReactiveSortFunction(){
		yield return new WaitForSeconds(20.0F); 
		this.btnSortStorage.isEnabled = true;
	}
	private void OnBuildFinish(GameObject go)
	{
		this.btnSortStorage.isEnabled = true;
		// Re-enables sorting and asks listeners to refresh storage.
		Facade.Instance.SendNotification ("GEM_REF_STORAGE");
	}
	

	/// <summary>
	/// A refresh is handled elsewhere through the GEM_RESET_PANEL notification.
	/// </summary>
	public override void _RefreshPanel () {
		Facade.Instance.SendNotification("GEM_RESET_PANEL");
	}

	private void OnClickClose (GameObject go) {
		// The shop panel is closed as well, since the sell button may have opened it.
		UIManager.instance.CloseUIPanel("UI/Prefab/Gem/GemPanel");
		UIManager.instance.CloseUIPanel("UI/Prefab/Gem/GemShopPanel");
	}

	private void OnClickbtnFloor (GameObject go) {

        UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel", true, "2", 25, new CloseParam(){ name = "UI/Prefab/Gem/GemPanel"}, 100);
	}
	/// <summary>
	/// Parallel menu label and key lists. AddBtLis adds a pair when va is true and the label is
	/// absent, and removes it when va is false and present.
	/// </summary>
	List<string> nameList = new List<string>();
	List<string> keyList = new List<string>();
	private void AddBtLis(string name,string key,bool va = true){
		if(!nameList.Contains(name)){
			if(va){
				nameList.Add(name);
				keyList.Add (key);
			}
		}else{
			if(!va){
				nameList.Remove(name);
				keyList.Remove(key);
			}
		}
	}
	public void PrepareEquipGem(InvGameItem mitem){
		NewNormalTips normal =UIManager.instance.CreateTips();
		// Only one of the lock and unlock entries is offered, chosen by lock_status.
		if (mitem.miteminfo.lock_status == 0) {
			AddBtLis("锁 定","sd",true);
			AddBtLis("取消锁定","qxsd",false);
		} else {
			AddBtLis("锁 定","sd",false);
			AddBtLis("取消锁定","qxsd",true);
		}
		if (!ManagerTemplate<ItemManager>.instance.CanUse(mitem.itemcfg)) {
			AddBtLis("装 备","zb",false);
		}
		else{
			// Equip is offered only for usable items whose subtype is not mat. The show entry is
			// always added.
			if (mitem.itemcfg.subtype != (int)ItemManager.EquipType.mat) {
				AddBtLis("装 备","zb",true);
			}else{
				AddBtLis("装 备","zb",false);
			}
		}
		AddBtLis("展  示","zs",true);		
		normal.CreateBtList(nameList.ToArray(),keyList.ToArray(),ClickTipsBt);
		// The lists are cleared after each menu so the next call starts empty.
		nameList.Clear();
		keyList.Clear();
		normal.ShowTips(mitem);
		this.selectedGem = mitem;
	}
	/// <summary>
	/// Routes the menu key to its handler. Unknown keys do nothing.
	/// </summary>
	private void ClickTipsBt(string keyName,NewNormalTips tips){
		switch (keyName) {
		case "sd":
			this.OnClickbtnLock (tips);
			break;
		case "qxsd":
			this.OnClickbtnUnLock (tips);
			break;
		case "zb":
			this.OnClickbtnEquip (tips);
			break;
		case "zs":
			this.OnClickbtnShow (tips);
			break;

		}


	}
	private void ClearTips(){
		UIManager.instance.CloseTips();
	}
	private void OnClickbtnShow(NewNormalTips go){
		
		// The item is read from the tips data, not from selectedGem.
		InvGameItem tmpitem = go.nCurTipsExData.nItem;
		
		ChatShowGoods chatsd = new ChatShowGoods ();
		chatsd.goodId = tmpitem.miteminfo.id;
		chatsd.goodcfgId = tmpitem.miteminfo.goods_id;//the equip config id;
		chatsd.goodName = tmpitem.itemcfg.name;
		chatsd.showName = tmpitem.itemcfg.goodsName;
		chatsd.isbind = tmpitem.miteminfo.bind;
		
		Facade.Instance.SendNotification ("CHAT_SHOW_GOODS", chatsd);
		
		this.ClearTips();
	}
	private void OnClickbtnLock(NewNormalTips go){//锁定
		InvGameItem tmpitem =   go.nCurTipsExData.nItem;
		GoodsStoneLockOperationReq goodsLockReq = new GoodsStoneLockOperationReq();
		goodsLockReq.id = tmpitem.miteminfo.id;
		
		// Lock and unlock send the same request type carrying only the id.
		Facade.Instance.SendNotification(GemCommand.NAME, goodsLockReq, "GEM_LOCK_STATUS_CHANGE");
		
		
		this.ClearTips();
	}
	
	private void OnClickbtnUnLock(NewNormalTips go){//解锁
		InvGameItem tmpitem =  go.nCurTipsExData.nItem;
		
		GoodsStoneLockOperationReq goodsUnLockReq = new GoodsStoneLockOperationReq();
		goodsUnLockReq.id = tmpitem.miteminfo.id;
		
		Facade.Instance.SendNotification(GemCommand.NAME, goodsUnLockReq, "GEM_LOCK_STATUS_CHANGE");
		
		
		this.ClearTips();
	}
	private void OnClickbtnEquip(NewNormalTips go){ //装备
		InvGameItem tmpitem = go.nCurTipsExData.nItem;
		
		// Equipping goes through the static ItemManager.EquipItem, then the tips are closed.
		ItemManager.EquipItem (tmpitem);
		this.ClearTips();
	}

	

	public void PlayeEatGemAni(InvGameItem item, bool direction){
		ManagerTemplate<AniResManager>.instance.SetItemIcon(ateGemSp, item.itemcfg.icon);
		// direction is passed to the tween to choose which way it plays.
		this.playEatGemTween.Play(direction);
	}

	public void SwitchEatMode(){
		this.btnSortStorage.gameObject.SetActive(false);
		this.btnSoldGem.gameObject.SetActive(false);
		this.btnFloor.gameObject.SetActive(false);

		this.gemInfoView.EatMode();
		// Every storage slot enters feed mode and leaves sell mode.
		gStorage.slotlist.ForEach(e=>{
			e.EatMode = true;
			e.SoldMode = false;
		});
		
	}

	public void SwitchSoldMode(bool isSold){
		this.btnSoldGem.isEnabled = !isSold;
	}

	public void SwitchNormalMode(){
		this.btnSortStorage.gameObject.SetActive(true);
		this.btnSoldGem.gameObject.SetActive(true);
		this.btnFloor.gameObject.SetActive(true);
		
		this.gemInfoView.NormalMode();
		this.SwitchSoldMode(false);
		gStorage.slotlist.ForEach(e=>{
			e.EatMode = false;
			e.SoldMode = false;
			// Each slot also gets EatGem(false) when normal mode returns.
			e.EatGem(false);
		});
	}

	
	public void DelayTog(UIToggle togGem){
		this.StartCoroutine(SetTog(togGem));
	}
	
	/// <summary>
	/// Waits 0.1 seconds before turning the toggle on.
	/// </summary>
	IEnumerator SetTog(UIToggle tog){
		yield return new WaitForSeconds(0.1f);
		tog.value = true;
	}
}
