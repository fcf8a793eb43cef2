/*
 * Shows the details of one selected gem and runs the feeding flow, in which other gems are
 * consumed to raise its experience. UpdateGemInfo fills the labels, property list, experience bar
 * and set panel, and clears any feed selection. AddEatGem and PutGemBack keep two parallel lists
 * of chosen gems and counts, and each change re-runs ExpectedEXPbar to preview the resulting level
 * and bar. Button clicks send PureMVC notifications or requests instead of changing state here.
 * EatMode and NormalMode switch which buttons are visible, and most paths read mGem, so
 * UpdateGemInfo must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class GemInfoView : MonoBehaviour {
	/// <summary>
	/// Gem currently shown. Only UpdateGemInfo sets it, and the unload, feed and preview paths read
	/// it.
	/// </summary>
	private InvGameItem mGem;
	public UILabel txtGemName;//宝石名字
	public UILabel txtGemType;//宝石类型
	public UILabel txtJob;//宝石适用职业
	public UILabel txtLV;//宝石等级
	public UILabel txtPower;//宝石战力
	public UILabel txtQuality;//宝石品质

	public UILabel txtSuitTitle;//套装标题"宝石组合欢净： 2/6"
	public UILabel txtSuitGems;//套装宝石
	public UILabel txtSuitProperty;//套装属性


	public PropertyContainer gemPropertyContainer;
	public UISlider gemExpBar;
	public UISprite spGemICON;
	public UISprite spGemColor;
	public UILabel txtExp;

	public UIButton btnUnload;
	public UIButton btnUpLV;

	public UIButton btnEatGem;
	public UIButton btnResetEatGem;
	public UIButton btnAutoEat;

	public UIButton btnCancel;

	/// <summary>
	/// Gems chosen to be fed to mGem. Entry i pairs with eatGemNumList[i], so the two lists are
	/// added to, removed from and replaced together.
	/// </summary>
	public List<InvGameItem> eatGemList = new List<InvGameItem>();
	/// <summary>
	/// Count to consume for the gem at the same index. AddEatGem fills it with that item's whole
	/// stack total.
	/// </summary>
	public List<int> eatGemNumList = new List<int>();


	/// <summary>
	/// Binds each button's NGUI click listener to its handler.
	/// </summary>
	void Start () {

		Pool.GetComponent<UIEventListener>(btnUnload).onClick = OnClickbtnUnload;
		Pool.GetComponent<UIEventListener>(btnUpLV).onClick = OnClickbtnUpLV;
		Pool.GetComponent<UIEventListener>(btnEatGem).onClick = OnClickbtnEatGem;
		Pool.GetComponent<UIEventListener>(btnResetEatGem).onClick = OnClickbtnResetEatGem;
		Pool.GetComponent<UIEventListener>(btnCancel).onClick = OnClickbtnCancel;
		Pool.GetComponent<UIEventListener>(btnAutoEat).onClick = OnClickbtnAutoEat;

	}
	
	#region Button交互逻辑
	/// <summary>
	/// 卸下 升级 吞噬 重置 取消 自动吞噬 按钮的点击响应
	/// </summary>
	/// <param name="go">Go.</param>
	/// 
	private void OnClickbtnUnload(GameObject go){
		// Unloading puts the gem back into gem storage, so when storage is full a tip is shown and
		// no request is sent.
		if(ManagerTemplate<ItemManager>.instance.isGemStorageFull()){
			TipsManager.ShowTip(MsgTipManager.MSGCode.GEM_BACKPACK_FULL);
			return;
		}
		GoodsUnloadEquipReq goodsUnloadEquipReq = new GoodsUnloadEquipReq();
		goodsUnloadEquipReq.id = mGem.miteminfo.id;
		// The request goes to BackPackCommand with type UNLOAD_EQUIPMENT. This view is not updated
		// here.
		Facade.Instance.SendNotification(BackPackCommand.NAME,goodsUnloadEquipReq,"UNLOAD_EQUIPMENT");
	}
	private void OnClickbtnUpLV(GameObject go){
		// Upgrading is done by feeding, so this only broadcasts the switch into feed mode and
		// sends no request.
		Facade.Instance.SendNotification("GEM_SWITCH_EAT_MODE");
	}
	private void OnClickbtnEatGem(GameObject go){
		// With nothing selected the button returns to normal mode instead of sending an empty
		// request.
		if(eatGemList.Count!=0){
			GoodsEatStoneReq goodsEatStoneReq = new GoodsEatStoneReq();
			goodsEatStoneReq.id=mGem.miteminfo.id;
			goodsEatStoneReq.stone_list = new StoneIdNum[eatGemList.Count];
			for(int i = 0;i<eatGemList.Count;i++){
				StoneIdNum stoneIdNum = new StoneIdNum();
				stoneIdNum.id = eatGemList[i].miteminfo.id;
				// Counts are narrowed to short for the protocol, and the array keeps the same
				// order as the selection lists.
				stoneIdNum.num = (short)(eatGemNumList[i]);
				goodsEatStoneReq.stone_list[i] = stoneIdNum;
			}
			Facade.Instance.SendNotification(GemCommand.NAME,goodsEatStoneReq,"GEM_REQ_EAT_GEM");

		}else{
			Facade.Instance.SendNotification("GEM_SWITCH_NORMAL_MODE");
		}
	}
	private void OnClickbtnResetEatGem(GameObject go){
		// Both lists are replaced together, and the preview is redrawn with nothing fed, which
		// shows only the gem's own experience.
		this.eatGemList= new List<InvGameItem>();
		this.eatGemNumList = new List<int>();
		ExpectedEXPbar(eatGemList,eatGemNumList);
		Facade.Instance.SendNotification("GEM_RESET_EAT_GEM");
	}
	private void OnClickbtnCancel(GameObject go){
		this.eatGemList= new List<InvGameItem>();
		Facade.Instance.SendNotification("GEM_SWITCH_NORMAL_MODE");
	}
	private void OnClickbtnAutoEat(GameObject go){
		// Auto-feed passes the gem itself as the notification body. Nothing happens before a gem
		// has been shown.
		if(mGem != null){
			Facade.Instance.SendNotification("GEM_REQ_AUTO_EAT_GEM",mGem);
		}

	}
	#endregion

	#region 吞噬宝石操作
	/// <summary>
	/// Adds the eat gem.
	/// </summary>
	/// <param name="item">Item.</param>
	public void AddEatGem(InvGameItem item){
		if(item!=null){
			// Selection is matched by the item's instance id, so adding a gem that is already
			// listed is ignored.
			int index = eatGemList.FindIndex(e=>e.miteminfo.id == item.miteminfo.id);
			if(index==-1){
				eatGemList.Add(item);
				// The whole stack is queued, so a stack of 5 puts 5 into eatGemNumList.
				eatGemNumList.Add(item.miteminfo.total);
				ExpectedEXPbar(eatGemList,eatGemNumList);
			}
		}
	}
	public void PutGemBack(InvGameItem item){
		if(item!=null){
			int index = eatGemList.FindIndex(e=>e.miteminfo.id == item.miteminfo.id);
			// Removing at the same index from both lists keeps them aligned. A gem that is not in
			// the selection is ignored.
			if(index!=-1){
				eatGemList.RemoveAt(index);
				eatGemNumList.RemoveAt(index);
				ExpectedEXPbar(eatGemList,eatGemNumList);
				
			}
		}
	}
	#endregion

	#region 宝石信息更新

	/// <summary>
	/// Preview total = the gem's current exp plus, for each chosen gem, (config exp + that gem's
	/// own exp) × its count. Example: current 100 and two fed gems with config exp 50 and own exp
	/// 10 give 100 + 60×2 = 220. ItemManager turns that total into the expected level. The text and
	/// bar use the beforeExp/nextExp range returned for mGem, so with 100 and 300 they read 120/200
	/// and 0.6.
	/// </summary>
	public void ExpectedEXPbar(List<InvGameItem> itemlist,List<int> itemnumlist){
		int tmpEat = mGem.miteminfo.exp;
		for(int i = 0;i<itemlist.Count;i++){
			tmpEat +=(itemlist[i].itemcfg.exp+itemlist[i].miteminfo.exp)*itemnumlist[i];
		}
		//计算预计等级
		int lv =ManagerTemplate<ItemManager>.instance.GetExpectedGemLV(mGem,tmpEat);
		txtLV.text = lv.ToString();
		//计算预计经验情况
		ItemManager.GemUpgradeRequipExp gemUpgradeExp = ManagerTemplate<ItemManager>.instance.GetGemUpgradeExp(mGem);
		this.txtExp.text = (tmpEat-gemUpgradeExp.beforeExp).ToString()+ "/"+(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp).ToString();
		this.gemExpBar.value = (tmpEat-gemUpgradeExp.beforeExp)*1.0f/(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp);
	}




	/// <summary>
	/// Updates the gem info.
	/// </summary>
	/// <param name="item">Item.</param>
	public void UpdateGemInfo(InvGameItem item){
		// Runs only for a non-null gem that differs from the one shown. Passing the same object
		// again leaves the view unchanged.
		if(item!=null && mGem != item){
			mGem = item;
			ManagerTemplate<AniResManager>.instance.SetItemIcon(this.spGemICON, item.itemcfg.icon);
			this.spGemColor.color = item.color;
			this.txtGemName.text = "[b]"+item.itemcfg.name;
			this.txtGemName.gradientBottom = InvGameItem.GetColor(item.itemcfg);
			// Career and quality text come from OTManager, using keys built from config values;
			// career 2 gives the key career2.
			string careerStr = "career"+item.itemcfg.career.ToString();
			this.txtJob.text = OTManager.instance.GetOT(careerStr);
			this.txtLV.text = item.miteminfo.stone_lv.ToString();
			// At the maximum level the upgrade button is hidden.
			if(item.miteminfo.stone_lv == ManagerTemplate<ItemManager>.instance.MaxGemLV){
				btnUpLV.gameObject.SetActive(false);
			}else{
				btnUpLV.gameObject.SetActive(true);
			}
			string desStr = "COLOR_" + item.itemcfg.color;
			this.txtQuality.text = OTManager.instance.GetOT(desStr);
			this.txtQuality.color = item.color;

			// Power is shown truncated to an int.
			this.txtPower.text = ((int)ManagerTemplate<ItemManager>.instance.CalEquipServerPower(item, false)).ToString () ;

			/** 从物品源数据中拷贝出属性list 后续的操作 只更新UI 不修改原数据 */
			List<GoodsPropertyList> lstTemporaryProperty = new List<GoodsPropertyList>(item.miteminfo.property_list);//装备属性
			List<GoodsPropertyList> lstFilterProperty = new List<GoodsPropertyList>();
			List<PropertyList> templstproperty = new List<PropertyList>(item.itemcfg.equipAttr.addProperty);
			List<PropertyList> templstproperty_1 = new List<PropertyList>();
			foreach(PropertyList p in templstproperty) {
				string propertyType=p.propertyType;
				// A config type containing min is checked under the same name with max instead.
				// The original entry p is still the one kept.
				if(propertyType.IndexOf("min")!=-1)
				{
					propertyType = propertyType.Replace("min","max");
				} 
				Powercfg powerCfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(propertyType);
				if(powerCfg != null && ManagerTemplate<ItemManager>.instance.isCanAdd(propertyType)){
					templstproperty_1.Add(p);
				}
			}
			// Server-side properties are filtered by the same isCanAdd rule, here by their byte
			// key.
			foreach(GoodsPropertyList p in lstTemporaryProperty) {
				byte propertyType=p.key;
				if(ManagerTemplate<ItemManager>.instance.isCanAdd(propertyType)){
					lstFilterProperty.Add(p);
				}
			}

			List<ItemManager.ItemProperty> propertyMapping = new List<ItemManager.ItemProperty>();
			// Level-0 gems show only the config properties. Above level 0 the server values are
			// formatted in too.
			if(item.miteminfo.stone_lv>0){
				propertyMapping = ManagerTemplate<ItemManager>.instance.FormatGemProperty(templstproperty_1,lstFilterProperty,true);
			}else{
				propertyMapping = ManagerTemplate<ItemManager>.instance.FormatGemProperty(templstproperty_1,null,false);
			}
			// Hiding first stops properties of the previously shown gem from staying visible.
			this.gemPropertyContainer.HideAllProperty();
			for(int i=0;i<propertyMapping.Count;i++){
				this.gemPropertyContainer.AddProperty(propertyMapping[i].key,propertyMapping[i].value);
			}

			// Below max level, the bar shows progress within the current level's exp range. At max
			// level the text is empty and the bar full.
			if(mGem.miteminfo.stone_lv < ManagerTemplate<ItemManager>.instance.MaxGemLV){
				ItemManager.GemUpgradeRequipExp gemUpgradeExp = ManagerTemplate<ItemManager>.instance.GetGemUpgradeExp(item);
				this.txtExp.text = (item.miteminfo.exp-gemUpgradeExp.beforeExp).ToString()+ "/"+(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp).ToString();
				this.gemExpBar.value = (item.miteminfo.exp-gemUpgradeExp.beforeExp)*1.0f/(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp);
			}else{
				this.txtExp.text = string.Empty;
				this.gemExpBar.value = 1.0f;
			}
			// Changing gems always returns to normal mode and discards any feed selection.
			Facade.Instance.SendNotification("GEM_SWITCH_NORMAL_MODE");
			this.eatGemList= new List<InvGameItem>();
			this.eatGemNumList = new List<int>();

			CfgStoneSuit stoneSuitCfg = ManagerTemplate<ItemManager>.instance.GetStoneSuitCfg(item.itemcfg.suitId);
			UpdateSuitInfo(stoneSuitCfg);
			
		}
	}

	void UpdateSuitInfo(CfgStoneSuit stonesuitcfg){
		// When the gem has no set config, the set labels are left as they were.
		if (stonesuitcfg != null) {
			string strSuitEquip = string.Empty;
			int suitNum = 0;
			int suitCount = 0;
			foreach(int id in stonesuitcfg.suitEquipList){
				// A temporary InvGameItem is built from the config id only to read its name.
				InvGameItem tmpItem = new InvGameItem(id,0,0);
				// A set member counts as worn when any equipped gem has the same config id. Worn
				// names are yellow and the rest grey.
				int index = ManagerTemplate<ItemManager>.instance.GemEquiplist.FindIndex(e=> e.itemcfg.id == id);
				//已经穿戴
				if(index != -1){
					suitNum++;
					strSuitEquip+= ("[ffff00]"+tmpItem.itemcfg.name+"[-]                             ");
				}else{//未穿戴
					strSuitEquip+= ("[808080]"+tmpItem.itemcfg.name+"[-]                             ");
				}
				suitCount ++;
				// A newline follows every second name, so two names share each line.
				if(suitCount %2 == 0){
					strSuitEquip+="\n";
				}
			}
			this.txtSuitGems.text = strSuitEquip;
			// The title is formatted with the worn count and the set size, for example 2 and 6.
			this.txtSuitTitle.text =("[ffff00]"+OTManager.instance.GetOT("GEM_SUIT_TITLE",suitNum.ToString(),suitCount.ToString()));
			string strSuitProperty= string.Empty;
			foreach(SuiltShowAttr suitAttr in stonesuitcfg.clientSuitProperty){
				// A bonus tier is coloured once the worn count reaches its showNum, and grey
				// otherwise.
				if(suitNum >= suitAttr.showNum){
					strSuitProperty +="[d801ff]";
				}else{
					strSuitProperty +="[808080]";
				}
				strSuitProperty += OTManager.instance.GetOT("GEM_SUIT_NUM",suitAttr.showNum.ToString());
				foreach(string str in suitAttr.showProperty){
					// Each entry is split on '#'. Part 0 is a career and part 1 the text, shown
					// when the career is 0 or matches the player's career.
					string[] strInfo = str.Split('#');
					//0代表所有职业
					if(strInfo[0] == 0.ToString() || strInfo[0] == PlayerManager.me.career.ToString()){
						strSuitProperty +=strInfo[1];
					}
				}
				strSuitProperty +="\n";
			}
			this.txtSuitProperty.text = strSuitProperty;



		}
	}
	void RefGemInfo(){
		// Redraws from the gem's stored exp, which drops any feed preview, and clears the
		// selection. At max level the level label is not touched.
		if(mGem != null){
			if(mGem.miteminfo.stone_lv < ManagerTemplate<ItemManager>.instance.MaxGemLV){
				ItemManager.GemUpgradeRequipExp gemUpgradeExp = ManagerTemplate<ItemManager>.instance.GetGemUpgradeExp(mGem);
				this.txtExp.text = (mGem.miteminfo.exp-gemUpgradeExp.beforeExp).ToString()+ "/"+(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp).ToString();
				this.gemExpBar.value = (mGem.miteminfo.exp-gemUpgradeExp.beforeExp)*1.0f/(gemUpgradeExp.nextExp-gemUpgradeExp.beforeExp);
				this.txtLV.text = mGem.miteminfo.stone_lv.ToString();
			}else{
				this.txtExp.text = string.Empty;
				this.gemExpBar.value = 1.0f;
			}		
			this.eatGemList= new List<InvGameItem>();
			this.eatGemNumList = new List<int>();
		}
	}


	#endregion


	#region 不同界面模式
	/// <summary>
	/// 吞噬模式
	/// </summary>
	public void EatMode(){
		// Feed mode hides unload and upgrade and shows the feed, cancel, auto-feed and reset
		// buttons.
		this.btnUnload.gameObject.SetActive(false);
		this.btnUpLV.gameObject.SetActive(false);
		this.btnEatGem.gameObject.SetActive(true);
		this.btnCancel.gameObject.SetActive(true);
		this.btnAutoEat.gameObject.SetActive(true);
		this.btnResetEatGem.gameObject.SetActive(true);
	}
	/// <summary>
	/// 镶嵌模式
	/// </summary>
	public void NormalMode(){
		// Refreshing first makes the bar leave the feed preview. The upgrade button follows the
		// same max-level rule as UpdateGemInfo.
		RefGemInfo();
		this.btnUnload.gameObject.SetActive(true);
		if(mGem != null){
			if(mGem.miteminfo.stone_lv < ManagerTemplate<ItemManager>.instance.MaxGemLV){
				this.btnUpLV.gameObject.SetActive(true);
			}else{
				this.btnUpLV.gameObject.SetActive(false);
			}
		}
		this.btnEatGem.gameObject.SetActive(false);
		this.btnCancel.gameObject.SetActive(false);
		this.btnAutoEat.gameObject.SetActive(false);
		this.btnResetEatGem.gameObject.SetActive(false);
	}
	#endregion


}
