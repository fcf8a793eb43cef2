/*
 * Drives the fashion window from parallel lists of server FashionInfo and config parsers. Index i
 * of both lists feeds the same row, so the lists must match in length and order. UpdateFashionList
 * refreshes the held selection, rebuilds the rows through SetInfo and, on the first update after
 * each enable, auto-selects a row. ChoosedOneItem keeps the selected FashionItemData and fills the
 * property totals, buttons, model texture and the condition, cost and time labels from its status
 * and type. The Active, Wear and show-toggle handlers turn that selection into FashionCommand
 * notifications, and a one-second repeat keeps the countdown current.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using LocalModels.Bean;
using PureMVC.Patterns;
using PrireLin.Managers;
using LocalModels;

//时装面板 脚本
public class FashionPanel : UIViewBase
{
	/// <summary>
	/// Template row. Start hides it, and SetInfo clones it under the same parent for each entry
	/// beyond the existing rows.
	/// </summary>
	public GameObject nItem;
	public UIGrid grid;
	
	public UILabel conditionLabel; //获取条件
	public UILabel expendLabel;	   //consume
	public UILabel timeLabel;	   //time
	
	public PropertyContainer totalProperty; //属性container
	public UILabel totalPower; //属性总和
	
	public UIButton btnActive; //active button
	public UILabel btnActive_context; //active label context
	public UIButton btnWear; //wear button
	public UISprite btnWear_bg;
	
	/// <summary>
	/// Slots for the dressed clothes, weapon, head and shoes. SetFashionIcons fills each slot whose
	/// dressed id is nonzero and hides that slot's first child.
	/// </summary>
	public UISprite dressedIcon_clothes;
	public UISprite dressedIcon_weapon;
	public UISprite dressedIcon_head;
	public UISprite dressedIcon_shoes;
	
	public UIToggle showToggle;
	
	public RoleEquipView roleEquip;
	
	/// <summary>
	/// Rows only grow. SetInfo reuses index i when it exists and instantiates a row otherwise, and
	/// it leaves rows past infos.Count from a longer earlier list as they were.
	/// </summary>
	private System.Collections.Generic.List<FashionItem> itemList = new System.Collections.Generic.List<FashionItem>();
	
	/// <summary>
	/// Taken from roleEquip.BodyAssetLoader on each selection. It is given the panel texture only
	/// while FashionManager.instance.isShow is true.
	/// </summary>
	TextureAssetLoader clothesTextureAssetLoader;
	
	/// <summary>
	/// Null until a row is chosen, and reset in OnDisable. ClickBtnActive, ClickBtnWear and
	/// UpdateTimeLabal each check for null before reading it.
	/// </summary>
	FashionItemData choosedItemData; //选择的item数据 item为 FashionItem
	
	Color colorActive = new Color(255, 255, 255);
	Color colorInactive = new Color(0, 0, 0);
	
	/// <summary>
	/// Hooks both buttons, starts the countdown refresh and mirrors the stored show flag into the
	/// toggle. The toggle's change handler is attached in OnEnable, not here.
	/// </summary>
	void Start()
	{
		nItem.SetActive(false);
		UIEventListener.Get(btnActive.gameObject).onClick = ClickBtnActive;
		UIEventListener.Get(btnWear.gameObject).onClick  = ClickBtnWear;
		
		// Runs UpdateTimeLabal every second, starting one second from now. The method is named by
		// string, so the string must change if the method is renamed.
		InvokeRepeating("UpdateTimeLabal",1f,1f);
		
		showToggle.value = FashionManager.instance.isShow;
		showToggle.optionCanBeNone = true;
	}
	
	/// <summary>
	/// True when the time-condition costs have no usable first tier, that is, each cost list is
	/// empty or its first entry has an empty value list. For example, an empty currency list plus
	/// one goods tier with no values gives true.
	/// </summary>
	bool TimeCondsActiveNoCast(FashionItemData choosedItemData)
	{
		bool active = false;
		if(choosedItemData._data.timeCondCurrencyCost.Count <= 0 || (choosedItemData._data.timeCondCurrencyCost.Count > 0 && choosedItemData._data.timeCondCurrencyCost[0].value.Count <= 0))
		{
			if(choosedItemData._data.timeCondGoodsCost.Count <= 0 || (choosedItemData._data.timeCondGoodsCost.Count > 0 && choosedItemData._data.timeCondGoodsCost[0].value.Count <= 0))
			{
				active = true;
			}
		}
		return active;
	}
	
	/// <summary>
	/// Unlike the time check, this looks only at list counts. Both forever cost lists must be
	/// empty.
	/// </summary>
	bool ForeverCondsActiveNoCast(FashionItemData choosedItemData)
	{
		bool active = false;
		if(choosedItemData._data.foreverCondCurrencyCost.Count <= 0 && choosedItemData._data.foreverCondGoodsCost.Count <= 0)
		{
			active = true;
		}
		return active;
	}
	
	/// <summary>
	/// Sends hidden_status as 1 while the toggle is on and 0 while it is off, through the
	/// FASHION_HIDDEN_REQ route of FashionCommand.
	/// </summary>
	void onChangeShowToggle()
	{
		NetProtocol.FashionHiddenReq forideOrShowFashionReq = new NetProtocol.FashionHiddenReq();
		forideOrShowFashionReq.hidden_status = (byte)(showToggle.value ? 1 :0);
		
		Facade.Instance.SendNotification(FashionCommand.NAME, forideOrShowFashionReq, "FASHION_HIDDEN_REQ");
	}
	
	/// <summary>
	/// Chooses a cost way and sends an activation request. When no way is affordable, it opens the
	/// purchase panel instead.
	/// </summary>
	void ClickBtnActive(GameObject go)
	{
		if(choosedItemData == null)
		{
			Debug.LogError("ClickBtnActive choosedItemData null");
			return;
		}
		
		bool castAvailable = false;
		
		NetProtocol.FashionActiveReq activeFashionReq = new NetProtocol.FashionActiveReq();
		activeFashionReq.id = choosedItemData._data.id;

		// The forever condition is met. Goods are tried before gold, and free activation is used
		// only when both forever cost lists are empty. The way is FA_COND with day 0 whether or
		// not a cost was affordable.
		if(choosedItemData._info.is_cond_forever_status == 1)
		{
			if(choosedItemData._data.foreverCondGoodsCost.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.foreverCondGoodsCost[0].goodsId) >= choosedItemData._data.foreverCondGoodsCost[0].number)
			{
				activeFashionReq.cost_way = (int)CostWay.CW_GOODS;
				castAvailable = true;
			}
			else if(choosedItemData._data.foreverCondCurrencyCost.Count > 0 && PlayerManager.instance.player.gold >= choosedItemData._data.foreverCondCurrencyCost[0].value)
			{
				activeFashionReq.cost_way = (int)CostWay.CW_GOLD;
				castAvailable = true;
			}
			else if(ForeverCondsActiveNoCast(choosedItemData))
			{
				activeFashionReq.cost_way = (int)CostWay.CW_NONE;
				castAvailable = true;
			}
			activeFashionReq.way = (int)NetProtocol.FashionActiveWay.FA_COND;
			activeFashionReq.day = 0;
		}
		else if(choosedItemData._info.is_cond_time_status == 1 && choosedItemData._info.status == (int)CommonState.CS_NO_ACTIVE)
		{
			activeFashionReq.way = (int)NetProtocol.FashionActiveWay.FA_BUY;
			// Stays 1 when neither time cost list has entries. That is the only case where the
			// free branch below can run.
			int day = 1;
			// When the goods list has entries, the gold branch is not reached, so castAvailable
			// then depends only on the goods count.
			if(choosedItemData._data.timeCondGoodsCost.Count > 0)
			{
				if(choosedItemData._data.timeCondGoodsCost.Count > 0 && choosedItemData._data.timeCondGoodsCost[0].value.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.timeCondGoodsCost[0].value[0].goodsId) >= choosedItemData._data.timeCondGoodsCost[0].value[0].number)
				{
					castAvailable = true;
				}
				day = choosedItemData._data.timeCondGoodsCost[0].day;
				activeFashionReq.cost_way = (int)CostWay.CW_GOODS;
			}
			else if(choosedItemData._data.timeCondCurrencyCost.Count > 0)
			{
				if(choosedItemData._data.timeCondCurrencyCost.Count > 0 && choosedItemData._data.timeCondCurrencyCost[0].value.Count > 0 && PlayerManager.instance.player.gold >= choosedItemData._data.timeCondCurrencyCost[0].value[0].value)
				{
					castAvailable = true;
				}
				day = choosedItemData._data.timeCondCurrencyCost[0].day;
				activeFashionReq.cost_way = (int)CostWay.CW_GOLD;
			}
			else if(TimeCondsActiveNoCast(choosedItemData))
			{
				castAvailable = true;
				activeFashionReq.cost_way = (int)CostWay.CW_NONE;
			}
			activeFashionReq.day = day;
		}
		
		// Any other state also leaves castAvailable false and opens the purchase panel. An example
		// is a time-limited item without the forever condition.
		if(castAvailable)
		{
			Facade.Instance.SendNotification(FashionCommand.NAME, activeFashionReq, "FASHION_ACTIVE_REQ");
		}
		else
		{
			//弹出获得界面
			GameObject panel = UIManager.instance.ShowUIPanel(ResConfig.ShowFashionBuyPanel, false, System.String.Empty, 0, null, 100);
			// ShowUIPanel may return null, and then nothing more is done.
			if(null != panel)
			{
				ShowFashionBuy showFashionBuy = panel.transform.GetComponent<ShowFashionBuy>();
				showFashionBuy.SetInfo(choosedItemData._info,choosedItemData._data);
			}
		}
	}
	
	/// <summary>
	/// Shows a tip and stops when nothing is chosen or the item is inactive. Time-limited and
	/// permanent items can be dressed.
	/// </summary>
	void ClickBtnWear(GameObject go)
	{
		if(choosedItemData == null || choosedItemData._info.status == (int)NetProtocol.CommonState.CS_NO_ACTIVE)
		{
			TipsManager.ShowOTTip("CANT_DRESS_FASHION");
			return;
		}
		NetProtocol.DressFashionReq dressFashionReq = new NetProtocol.DressFashionReq();
		dressFashionReq.id = choosedItemData._data.id;
		PureMVC.Patterns.Facade.Instance.SendNotification(FashionCommand.NAME, dressFashionReq, "DRESS_FASHION_REQ");
	}
	
	/// <summary>
	/// Clears the selection and detaches the toggle handler. The handler is attached again in
	/// OnEnable, so the two stay paired.
	/// </summary>
	void OnDisable()
	{
		choosedItemData = null;
		EventDelegate.Remove(showToggle.onChange, onChangeShowToggle);
	}
	
	/// <summary>
	/// Announces the opening and re-arms auto-selection for the next list update. It attaches the
	/// toggle handler before syncing the toggle to FashionManager.isShow.
	/// </summary>
	void OnEnable()
	{
        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "FASHION_OPEN_PANEL");
		canAutoChoose = true;
		showToggle.optionCanBeNone = true;
		
		EventDelegate.Add(showToggle.onChange, onChangeShowToggle);
		
		if(showToggle.value != FashionManager.instance.isShow)
		{
			showToggle.value = FashionManager.instance.isShow;
		}
	}
	
	/// <summary>
	/// Set on each enable and cleared by the next UpdateFashionList, so auto-selection happens once
	/// per opening.
	/// </summary>
	bool canAutoChoose = true;
	
	/// <summary>
	/// First replaces the held selection's server info with the entry that has the same id. SetInfo
	/// then re-runs ChoosedOneItem and shows the fresh status. If no id matches, the old info
	/// stays.
	/// </summary>
	public void UpdateFashionList(System.Collections.Generic.List<NetProtocol.FashionInfo> infos,System.Collections.Generic.List<FashionDataParser> datas)
	{
		if(choosedItemData != null)
		{
			for(int i=0;i<infos.Count;i++)
			{
				if(infos[i].id == choosedItemData._info.id)
				{
					choosedItemData._info = infos[i];
				}
			}
		}
		
		SetInfo(infos, datas);
		
		if(canAutoChoose)
		{
			// The index is also a row index, because SetInfo builds rows in infos order.
			// SetChooseTrue waits two frames so it lands after the row's own OnEnable clear.
			int index = autoGetChosenItemIndex(infos);
			if(index != -1)
			{
				itemList[index].SetChooseTrue();
				FashionItemData itemdata = new FashionItemData();
				
				itemdata._info = infos[index];
				itemdata._data = datas[index].fashionData;
				ChoosedOneItem(itemdata);
			}
			canAutoChoose = false;
		}
	}
	
	/// <summary>
	/// Rebuilds the totals from FashionManager.attrs. For a selection in status 0, each total that
	/// matches a selection property by name gets that bonus added in red. Selection properties that
	/// match no total are then listed on their own. For example, a total of 120 matching a property
	/// worth 15 shows 120 in green followed by +15 in red.
	/// </summary>
	void SetTotalProperties(FashionItemData choosedItemData = null)
	{
		totalProperty.HideAllProperty();
		System.Collections.Generic.List<Config.FashionProperty> properties = null;
		// 100, 200 and 300 pick the warrior, mage and taoist property lists. For any other career,
		// properties stays null.
		if(PlayerManager.me.career == 100 && null != choosedItemData)
		{
			properties = choosedItemData._data.warriorFashionProperty;
		}
		else if(PlayerManager.me.career == 200 && null != choosedItemData)
		{
			properties = choosedItemData._data.mageFashionProperty;
		}
		else if(PlayerManager.me.career == 300 && null != choosedItemData)
		{
			properties = choosedItemData._data.taoistFashionProperty;
		}
		
		for(int i=0;i<FashionManager.instance.attrs.Count;i++)
		{
			// The label key is the enum name of attrs[i].index with a p_ prefix, resolved to
			// display text.
			string keyName = ((PlayerProperty.IntPropertyUpdateType)FashionManager.instance.attrs[i].index).ToString();
			keyName = keyName.Insert(0, "p_");
			keyName = OTManager.instance.GetOT(keyName);
			// With no selection, or a selection whose status is not 0, only the plain totals are
			// shown.
			if(null != choosedItemData && choosedItemData._info.status == 0)
			{
				//预关注
				bool addplus = false;
				for(int j=0; j<properties.Count; j++)
				{
					Config.FashionProperty pro = properties[j];
					
					// Entry i of attrs is matched by name to totalPropertyNames[i], so the two
					// lists must share the same order.
					if(FashionManager.instance.totalPropertyNames.Contains(pro.name) && pro.name == FashionManager.instance.totalPropertyNames[i])
					{
						totalProperty.AddProperty(keyName, " [38f14e]"+ FashionManager.instance.attrs[i].data+"[ff0000]+"+pro.value);
						addplus = true;
						break;
					}
				}
				if(!addplus)
				{
					totalProperty.AddProperty(keyName, " [38f14e]"+ FashionManager.instance.attrs[i].data);
				}
			}
			else
			{
				totalProperty.AddProperty(keyName, " [38f14e]"+ FashionManager.instance.attrs[i].data);
			}
		}//属性
		
		// Second pass over the same properties, listing only those whose names match no total.
		if(null != choosedItemData && choosedItemData._info.status == 0) //未激活的附加属性 淡红色
		{
			for(int j=0; j<properties.Count; j++)
			{
				Config.FashionProperty pro = properties[j];
				
				if(!FashionManager.instance.totalPropertyNames.Contains(pro.name))
				{
					string keyName = pro.name;
					keyName = keyName.Insert(0, "p_");
					keyName = OTManager.instance.GetOT(keyName);
					totalProperty.AddProperty(keyName, " [ff0000]+"+ pro.value);
				}
			}
		}
	}

	/// <summary>
	/// Config rows are looked up by id through CrossServiceBattleManager. Male players get
	/// manGoodsResId and others get womanGoodsResId. A slot whose dressed id is 0 keeps whatever
	/// sprite it already had.
	/// </summary>
	void SetFashionIcons()
    {
        if (FashionManager.instance.dressedClothesId != 0)
        {
            dressedIcon_clothes.spriteName = PlayerManager.instance.player.sex == (byte)NetProtocol.GenderType.GT_MALE ? CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedClothesId).manGoodsResId : CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedClothesId).womanGoodsResId;
            dressedIcon_clothes.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (FashionManager.instance.dressedWeaponId != 0)
        {
            dressedIcon_weapon.spriteName = PlayerManager.instance.player.sex == (byte)NetProtocol.GenderType.GT_MALE ? CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedWeaponId).manGoodsResId : CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedWeaponId).womanGoodsResId;
            dressedIcon_weapon.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (FashionManager.instance.dressedHeadId != 0)
        {
            dressedIcon_head.spriteName = PlayerManager.instance.player.sex == (byte)NetProtocol.GenderType.GT_MALE ? CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedHeadId).manGoodsResId : CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedHeadId).womanGoodsResId;
            dressedIcon_head.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (FashionManager.instance.dressedShoesId != 0)
        {
            dressedIcon_shoes.spriteName = PlayerManager.instance.player.sex == (byte)NetProtocol.GenderType.GT_MALE ? CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedShoesId).manGoodsResId : CrossServiceBattleManager.instance.GetFashionDataById(FashionManager.instance.dressedShoesId).womanGoodsResId;
            dressedIcon_shoes.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Returns the first dressed entry if there is one. Otherwise it returns the first time-limited
	/// or permanent entry, and otherwise 0. It returns -1 only for a null list. For example,
	/// statuses inactive, time-limited, permanent with nothing dressed give 1.
	/// </summary>
	int autoGetChosenItemIndex(System.Collections.Generic.List<NetProtocol.FashionInfo> infos)
	{
		if(null != infos)
		{
			for(int i=0; i<infos.Count; i++)
			{
				if(infos[i].is_dress == 1)
				{
					return i;
				}
			}
			for(int i=0;i<infos.Count;i++)
			{
				if(infos[i].status == (int)NetProtocol.CommonState.CS_TIMELIMIT 
					|| infos[i].status == (int)NetProtocol.CommonState.CS_FOREVER )
				{
					return i;
				}
			}
			return 0;
		}
		return -1;
	}
	
	/// <summary>
	/// Refreshes the role view, the dressed icons, the power and the plain totals. It then shows
	/// one row per info, clears the detail labels and hides both buttons. If a selection exists,
	/// ChoosedOneItem redraws the details over that cleared state.
	/// </summary>
	void SetInfo(System.Collections.Generic.List<NetProtocol.FashionInfo> infos, System.Collections.Generic.List<FashionDataParser> datas)
	{
        roleEquip.UpdateEquipView(PlayerManager.PlayerVO);
        SetFashionIcons();
            totalPower.text = FashionManager.instance.power.ToString();
            SetTotalProperties(null);

        for (int i = 0; i < infos.Count; i++)
        {
            GameObject go = null;
            FashionItem item = null;
            // A clone gets the template's parent, scale and local position. grid.Reposition below
            // lays the clones out.
            if (i >= itemList.Count)
            {
                Vector3 position = nItem.transform.localPosition;
                go = (GameObject)GameObject.Instantiate(nItem);
                item = go.GetComponent<FashionItem>();
                go.transform.parent = nItem.transform.parent;
                go.transform.localScale = nItem.transform.localScale;
                go.transform.localPosition = position;
                itemList.Add(item);
            }
            else
            {
                go = itemList[i].gameObject;
                item = itemList[i];
            }
            go.SetActive(true);
            itemList[i].Refresh(infos[i], datas[i].fashionData);
        }

		grid.Reposition();
		conditionLabel.text = string.Empty;
		expendLabel.text = string.Empty;
		timeLabel.text = string.Empty;
		timeLabel.gameObject.SetActive(false);
		btnActive.gameObject.SetActive(false);
		btnWear.gameObject.SetActive(false);
		if(null != choosedItemData)
		{
			ChoosedOneItem(choosedItemData);
		}
	}

	/// <summary>
	/// Stores the passed object itself, so UpdateFashionList's later replacement of its _info is
	/// seen here. It is called from UpdateFashionList and SetInfo.
	/// </summary>
	public void ChoosedOneItem(FashionItemData itemData)
	{
		choosedItemData = itemData;
		
		SetTotalProperties(choosedItemData);
		
		// Wear is shown only while the item isn't dressed. ClickBtnWear still rejects inactive
		// items.
		btnWear.gameObject.SetActive(choosedItemData._info.is_dress == 0);
		
        string res = PlayerManager.instance.player.sex == (byte)NetProtocol.GenderType.GT_MALE ? choosedItemData._data.manPanelResId : choosedItemData._data.womanPanelResId;
        //模型展示
        clothesTextureAssetLoader = roleEquip.BodyAssetLoader;
        if (FashionManager.instance.isShow)
        {
            clothesTextureAssetLoader.SetAsset(res);
        }
		//按钮情况
		if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_FOREVER)
		{
			btnActive.gameObject.SetActive(false);
		}
		else if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_TIMELIMIT)
		{
			if(choosedItemData._info.is_cond_forever_status == 0 || (choosedItemData._data.foreverCondGoodsCost.Count <= 0 && choosedItemData._data.foreverCondCurrencyCost.Count <= 0))
			{
				btnActive.gameObject.SetActive(false);
			}
			else
			{
				btnActive.gameObject.SetActive(true);
				btnActive_context.text = "永久激活";
			}
		}
		else if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_NO_ACTIVE)
		{
			btnActive.gameObject.SetActive(true);
			if(choosedItemData._info.is_cond_forever_status == 1)
			{
				btnActive_context.text = "永久激活";
			}
			else if(choosedItemData._info.is_cond_time_status == 1)
			{
				btnActive_context.text = "激  活";
			}
			else if(choosedItemData._info.is_cond_time_status == 0 && choosedItemData._info.is_cond_forever_status == 0)
			{
				btnActive_context.text = "购买激活";
			}
		}
		
		conditionLabel.gameObject.SetActive(true);
		expendLabel.gameObject.SetActive(true);
		timeLabel.gameObject.SetActive(true);
		//显示条件切换
		if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_NO_ACTIVE)
		{
			timeLabel.text = "[dfd995]时限时间：[-]未激活";
			
			// The buy-only type tries time goods, time gold, forever goods, then forever gold. If
			// none applies, the cost label keeps its earlier text.
			if(choosedItemData._info.type == (int)NetProtocol.FashionType.FT_NO_COND)
			{
				conditionLabel.text = "[dfd995]激活条件：[-]元宝购买";
				if(choosedItemData._data.timeBuyGoodsCost.Count > 0 && choosedItemData._data.timeBuyGoodsCost[0].value.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.timeBuyGoodsCost[0].value[0].goodsId) >= choosedItemData._data.timeBuyGoodsCost[0].value[0].number)
				{
					expendLabel.text = "[dfd995]激活消耗：[-]"+ItemManager.instance.GetGoodsCfg(choosedItemData._data.timeBuyGoodsCost[0].value[0].goodsId).goodsName+" X "+choosedItemData._data.timeBuyGoodsCost[0].value[0].number;
				}
				else if(choosedItemData._data.timeBuyCurrencyCost.Count > 0 && choosedItemData._data.timeBuyCurrencyCost[0].value.Count > 0)
				{
					// This reads value[0] once the list is known to be non-empty, like the
					// other branches.
					expendLabel.text = "[dfd995]激活消耗：[-]元宝 X "+choosedItemData._data.timeBuyCurrencyCost[0].value[0].value;
				}
				else if(choosedItemData._data.foreverBuyGoodsCost.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.foreverBuyGoodsCost[0].goodsId) >= choosedItemData._data.foreverBuyGoodsCost[0].number)
				{
					expendLabel.text = "[dfd995]激活消耗：[-]"+ItemManager.instance.GetGoodsCfg(choosedItemData._data.foreverBuyGoodsCost[0].goodsId).goodsName+" X "+choosedItemData._data.foreverBuyGoodsCost[0].number;
				}
				else if(choosedItemData._data.foreverBuyCurrencyCost.Count > 0)
				{
					expendLabel.text = "[dfd995]激活消耗：[-]元宝 X "+choosedItemData._data.foreverBuyCurrencyCost[0].value;
				}
			}
            else if (choosedItemData._info.type == (int)NetProtocol.FashionType.FT_BUY)
            {
                // The condition text is red until the server flags the time condition as met, then
                // green.
                string conds = choosedItemData._data.timeActiveDesc;
                if (choosedItemData._info.is_cond_time_status != 1)
                {
                    conds = "[ff0000]" + conds;
                }
                else
                {
                    conds = "[00ff00]" + conds;
                }
                conditionLabel.text = "[dfd995]激活条件：[-]" + conds;

                if (choosedItemData._data.timeCondGoodsCost.Count > 0 && choosedItemData._data.timeCondGoodsCost[0].value.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.timeCondGoodsCost[0].value[0].goodsId) >= choosedItemData._data.timeCondGoodsCost[0].value[0].number)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]" + ItemManager.instance.GetGoodsCfg(choosedItemData._data.timeCondGoodsCost[0].value[0].goodsId).goodsName + " X " + choosedItemData._data.timeCondGoodsCost[0].value[0].number;
				}
				else if(choosedItemData._data.timeCondCurrencyCost.Count > 0 && choosedItemData._data.timeCondCurrencyCost[0].value.Count > 0)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]元宝 X " + choosedItemData._data.timeCondCurrencyCost[0].value[0].value;
				}
				else
				{
					expendLabel.text = "[dfd995]激活消耗：[-]无 ";
				}
            }
            else if (choosedItemData._info.type == (int)NetProtocol.FashionType.FT_SCORE)
            {
                // The score type shows the forever description and forever costs, colored by the
                // forever condition flag.
                string conds = choosedItemData._data.foreverActiveDesc;
                if (choosedItemData._info.is_cond_forever_status != 1)
                {
                    conds = "[ff0000]" + conds;
                }
                else
                {
                    conds = "[00ff00]" + conds;
                }
                conditionLabel.text = "[dfd995]激活条件：[-]" + conds;

                if (choosedItemData._data.foreverCondGoodsCost.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.foreverCondGoodsCost[0].goodsId) >= choosedItemData._data.foreverCondGoodsCost[0].number)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]" + ItemManager.instance.GetGoodsCfg(choosedItemData._data.foreverCondGoodsCost[0].goodsId).goodsName + " X " + choosedItemData._data.foreverCondGoodsCost[0].number;
				}
				else if(choosedItemData._data.foreverCondCurrencyCost.Count > 0)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]元宝 X " + choosedItemData._data.foreverCondCurrencyCost[0].value;
				}
				else
				{
					expendLabel.text = "[dfd995]激活消耗：[-]无 ";
				}
            }
            else if (choosedItemData._info.type == (int)NetProtocol.FashionType.FT_EVENT)
            {
                // The event type uses the same time description, coloring and cost order as the
                // buy type.
                string conds = choosedItemData._data.timeActiveDesc;
                if (choosedItemData._info.is_cond_time_status != 1)
                {
                    conds = "[ff0000]" + conds;
                }
                else
                {
                    conds = "[00ff00]" + conds;
                }
                conditionLabel.text = "[dfd995]激活条件：[-]" + conds;

                if (choosedItemData._data.timeCondGoodsCost.Count > 0 && choosedItemData._data.timeCondGoodsCost[0].value.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.timeCondGoodsCost[0].value[0].goodsId) >= choosedItemData._data.timeCondGoodsCost[0].value[0].number)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]" + ItemManager.instance.GetGoodsCfg(choosedItemData._data.timeCondGoodsCost[0].value[0].goodsId).goodsName + " X " + choosedItemData._data.timeCondGoodsCost[0].value[0].number;
				}
				else if(choosedItemData._data.timeCondCurrencyCost.Count > 0 && choosedItemData._data.timeCondCurrencyCost[0].value.Count > 0)
				{
                    expendLabel.text = "[dfd995]激活消耗：[-]元宝 X " + choosedItemData._data.timeCondCurrencyCost[0].value[0].value;
				}
				else
				{
					expendLabel.text = "[dfd995]激活消耗：[-]无 ";
				}
			}
		}
		else if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_TIMELIMIT)
		{
			// Remaining seconds are last_time minus the current server time. For example,
			// last_time 1000 at server time 400 gives 600 seconds to format.
			int lifetime = (int)(choosedItemData._info.last_time - TimeManager.instance.CurServerTimeSec());
			timeLabel.text = "[dfd995]时限时间：[-]"+ TimeManager.TimeFormatFullShow(lifetime);
			
			if(choosedItemData._info.type == (int)NetProtocol.FashionType.FT_NO_COND)
			{
				conditionLabel.text = "[dfd995]激活条件：[-]不可激活,仅购买";
				expendLabel.text = "[dfd995]激活消耗：[-]无";
			}
			else if(choosedItemData._info.type == (int)NetProtocol.FashionType.FT_BUY)
			{
				// The time-limited buy type offers permanent conversion by goods when enough are
				// held, otherwise by gold. With no forever buy cost, both labels keep their
				// earlier text.
				if(choosedItemData._data.foreverBuyGoodsCost.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.foreverBuyGoodsCost[0].goodsId) >= choosedItemData._data.foreverBuyGoodsCost[0].number)
				{
					conditionLabel.text = "[dfd995]激活条件：[-]物品兑换";
					expendLabel.text = "[dfd995]激活消耗：[-]"+ItemManager.instance.GetGoodsCfg(choosedItemData._data.foreverBuyGoodsCost[0].goodsId).goodsName+" X "+choosedItemData._data.foreverBuyGoodsCost[0].number;
				}
				else if(choosedItemData._data.foreverBuyCurrencyCost.Count > 0)
				{
					conditionLabel.text = "[dfd995]激活条件：[-]元宝购买";
					expendLabel.text = "[dfd995]激活消耗：[-]元宝 X "+choosedItemData._data.foreverBuyCurrencyCost[0].value;
				}
			}
			else if(choosedItemData._info.type == (int)NetProtocol.FashionType.FT_SCORE || choosedItemData._info.type == (int)NetProtocol.FashionType.FT_EVENT)
			{
				// Score and event types share the forever description and forever costs here.
				string conds = choosedItemData._data.foreverActiveDesc;
				
				if(choosedItemData._info.is_cond_forever_status != 1)
				{
					conds = "[ff0000]"+conds;
				}
				else
				{
					conds = "[00ff00]"+conds;
				}
				
				conditionLabel.text = "[dfd995]激活条件：[-]"+conds;
				
				if(choosedItemData._data.foreverCondGoodsCost.Count > 0 && ItemManager.instance.SpecifyItemCount(choosedItemData._data.foreverCondGoodsCost[0].goodsId) >= choosedItemData._data.foreverCondGoodsCost[0].number)
				{
					expendLabel.text = "[dfd995]激活消耗：[-]"+ItemManager.instance.GetGoodsCfg(choosedItemData._data.foreverCondGoodsCost[0].goodsId).goodsName+" X "+choosedItemData._data.foreverCondGoodsCost[0].number;
				}
				else if(choosedItemData._data.foreverCondCurrencyCost.Count > 0)
				{
					expendLabel.text = "[dfd995]激活消耗：[-]元宝 X "+choosedItemData._data.foreverCondCurrencyCost[0].value;
				}
				else
				{
					expendLabel.text = "[dfd995]激活消耗：[-]无 ";
				}
			}
		}
		else if(choosedItemData._info.status == (int)NetProtocol.CommonState.CS_FOREVER)
		{
			// Permanent items only need fixed texts for all three labels.
			conditionLabel.text = "[dfd995]激活条件：[-]恭喜您，该时装已永久激活";
			expendLabel.text = "[dfd995]激活消耗：[-]无 ";
			timeLabel.text = "[dfd995]激活时限：[-]永久";
		}
	}
	
	/// <summary>
	/// Called every second by InvokeRepeating. It redoes only the countdown, with the same formula
	/// as ChoosedOneItem, and does nothing unless a time-limited item is selected.
	/// </summary>
	void UpdateTimeLabal()
	{
		if(choosedItemData != null && choosedItemData._info.status == (int)NetProtocol.CommonState.CS_TIMELIMIT)
		{
			int lifetime = (int)(choosedItemData._info.last_time - TimeManager.instance.CurServerTimeSec());
			timeLabel.text = "[dfd995]时限时间：[-]"+ TimeManager.TimeFormatFullShow(lifetime);
		}
	}
}
