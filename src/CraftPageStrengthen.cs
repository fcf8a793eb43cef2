/*
 * Runs the equipment strengthening page: the player picks an item from an inventory storage grid,
 * and the page previews the item's strengthen level, costs, success chance and required stone,
 * then sends PureMVC notifications to CraftCommand to strengthen the item or buy more strengthen
 * chances. PreparePage and OnInvStorageBuildFinish ask for the grid to be filled with worn
 * equipment, and outside code calls UpdatePreview (or UpdaatePreview by id) with the chosen item.
 * UpdatePreview and UpdateStrengthenCostAndPercent fill the shared fields: mStrengthenInfo, ratio,
 * lvRatio, the three costs and the isMaterialFulfill, isEnoughSafty and isHasBlendStone flags. The
 * button handlers read those fields later, so a preview must have run before the strengthen,
 * buy-chance or safety buttons are used. OnDisable calls ResetPreview, so the page starts empty
 * each time it is shown again.
 */
using System;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;

public class CraftPageStrengthen : UIViewBase
{

    /// <summary>
    /// Storage grid whose slots are cast to CraftStrengthenStorageSlot in UpdateChooseSlot; its
    /// OnBuildFinish hook is set in Awake.
    /// </summary>
    public InvStorage invStorage;
    public UIButton btnBackpack;
    public UIButton btnRole;
    public UIButton btnHelp;
	public UIButton btnStrengthen;
    public UIButton btnBuyChance;
	public UIButton btnChooseSafety;
	public UIToggle togSafety;

	public CommonItemSlot PreviewItemSlot;
	public CommonItemSlot PreviewMeterialSlot;
	public UILabel txtPreviewItemName;

    public StrengthenLvView strLvView;

	public GameObject StrengthenHint1;
	public UILabel txtStrengthenHint;
	public GameObject StrengthenHint2;
	
	public UILabel txtBaseCost;
	public UILabel txtSuccessPrecentage;
	public UILabel txtSafetyCost;
	public UILabel txtSafetyHint;
	public UILabel txtBuyChanceCost;
	public UISprite spBuyChanceMoney;
	public UISprite spBuyChanceMeterial;
	public UISprite spSafetyMoney;
	public UISprite spSafetyMeterial;

	/// <summary>
	/// Config for the level the item would reach next (current strengthen + 1); set only in
	/// UpdateStrengthenCostAndPercent.
	/// </summary>
	private Config.Strengthen mStrengthenInfo;
    private InvGameItem mStrengthenItem;
	/// <summary>
	/// Sent as the request type when strengthening. Each preview sets it to 1 and switches it to 0
	/// only when the safety cost has to be paid in gold.
	/// </summary>
	private int mSaftyItem = 0;

	/// <summary>
	/// Costs cached by the last preview and compared against the player's money by the click
	/// handlers.
	/// </summary>
	private int basecost;
	private int safetycost;
	private int buychancecost;
	private bool isEnoughSafty = true;
	/// <summary>
	/// Starts at 10 and is overwritten by the level limit found for the previewed item; when a
	/// later item has no limit entry, it keeps the last value found.
	/// </summary>
	private int max_strength_lv = 10;
    /// <summary>
    /// Highest level the current item can reach with its remaining attempts, e.g. strengthen 3 with
    /// remain_strengthen 2 gives 5; with no item it falls back to max_strength_lv.
    /// </summary>
    private int maxStrLV
    {
        get
        {
            int max_str = max_strength_lv;
            if (mStrengthenItem != null)
            {
                max_str = mStrengthenItem.miteminfo.remain_strengthen + mStrengthenItem.miteminfo.strengthen;
            }
            return max_str;
        }
    }

	private Config.GoodsList material;
	/// <summary>
	/// Filled by the "mtl" block of UpdateStrengthenCostAndPercent and read by OnClickbtnStrengthen
	/// to choose between sending, confirming and showing a missing-material tip.
	/// </summary>
	private bool isMaterialFulfill = true;
	private bool isHasBlendStone = true;
	private Config.StrengthenRatio ratio;
	private Config.DataStrengthenLvRatio lvRatio;
    /// <summary>
    /// Level limit looked up from the item's level in UpdatePreview; null when there is no item or
    /// no limit entry.
    /// </summary>
    private Config.StrenLvLimit stl;
 
	public GameObject StrengthenDetail;

	/// <summary>
	/// Wires every button and slot callback once; Pool.GetComponent is used to reach the listener
	/// or slot component on each referenced widget.
	/// </summary>
	void Awake()
	{
		invStorage.OnBuildFinish = OnInvStorageBuildFinish;

		Pool.GetComponent<UIEventListener>(btnBackpack).onClick = OnClickbtnBackpack;
		Pool.GetComponent<UIEventListener>(btnRole).onClick = OnClickbtnRole;
        Pool.GetComponent<UIEventListener>(btnHelp).onClick = OnClickbtnHelp;

		Pool.GetComponent<CommonItemSlot>(PreviewItemSlot).OnClickCommonItemSlot = OnClickPreviewItemSlot;
		Pool.GetComponent<CommonItemSlot>(PreviewMeterialSlot).OnClickCommonItemSlot = OnClickPreviewMaterialSlot;

		Pool.GetComponent<UIEventListener>(btnChooseSafety).onClick = OnClickbtnChooseSafety;
		Pool.GetComponent<UIEventListener>(btnStrengthen).onClick = OnClickbtnStrengthen;
		Pool.GetComponent<UIEventListener>(btnBuyChance).onClick = OnClickbtnBuyChance;
	}

	/// <summary>
	/// Clearing here means a page hidden and shown again does not keep the last selected item.
	/// </summary>
	void OnDisable() { 
		ResetPreview();
	}

	public UIToggle togRoleEquip;

    public MeterialTips mtips;	// 材料的tips

    public GameObject strengthenSuccessEffect;
    public GameObject UIEffectPanel;

    public ClonePrefab nCloneCheck;
    public UILabel hint;
    /// <summary>
    /// Opens the shared confirmation dialog with confirm and cancel labels and a warning that bound
    /// materials will bind the equipment. ConfirmDeCom sends the request and CloseDecom only hides
    /// the dialog.
    /// </summary>
    void ShowTiShi()
    {
        TiShiView tip = (TiShiView)nCloneCheck.instance;

        tip.setEvent(ConfirmDeCom, CloseDecom);
        tip.setBtName("确 定", "取 消");
        tip.setDec("你所用于强化的材料中含有[ff0000]绑定[-]的材料\n绑定材料会使强化的装备变成绑定状态\n是否确定强化？");

        nCloneCheck.SetActive(true);
    }

    void ConfirmDeCom(GameObject obj)
    {
        StartStrengthen();
        nCloneCheck.SetActive(false);
    }

    /// <summary>
    /// Builds the same request as the direct path in OnClickbtnStrengthen. The checks in that
    /// handler run before ShowTiShi and are not repeated here, so the two request-building blocks
    /// must stay alike.
    /// </summary>
    void StartStrengthen()
    {
        if (mStrengthenItem != null && mStrengthenItem.miteminfo != null)
        {
            NetProtocol.GoodsStrengthenEquipReq param = new NetProtocol.GoodsStrengthenEquipReq();
            param.id = mStrengthenItem.miteminfo.id;
            param.status = 0;
            // Safe mode (status 1) is requested only when the toggle is on and the item is above
            // level 0, because level 0 cannot be protected.
            if (togSafety.value && mStrengthenItem.miteminfo.strengthen != 0)   // 0级不能保护
            {
                param.status = 1;   //0:stongthen 1:strensafely
            }
            param.type = mSaftyItem;
            Facade.Instance.SendNotification(CraftCommand.NAME, param, "CRAFT_START_STRENGTHEN");
        }
    }

    void CloseDecom(GameObject obj)
    {
        nCloneCheck.SetActive(false);
    }

	/// <summary>
	/// Checks run in a fixed order: material present, bound coin, level cap, remaining attempts,
	/// safety stones, then the bound-stone confirmation. The first failing check shows its tip and
	/// stops.
	/// </summary>
	void OnClickbtnStrengthen(GameObject go) {
        if (isMaterialFulfill) {
			// Equality counts as too little: with bind_coin 3000 and basecost 3000 the shortage
			// tip is shown and nothing is sent.
			if (PlayerManager.me.bind_coin <= basecost) {
				string full_text = OTManager.instance.GetOT("bind_coin_origin");
				TipsManager.ShowTip(216, new string[] { full_text });
			}
			else {
				if (mStrengthenItem != null) {
                    // The item is capped at the limit level for its item level, e.g. stl.lv 12
                    // blocks an item already at 12.
                    if (stl != null && stl.lv <= mStrengthenItem.miteminfo.strengthen)
                    {
                        TipsManager.ShowTip("该物品已达最大强化等级！(物品等级越高，强化等级会相应提升)");
                        return;
                    }
					if (mStrengthenItem.miteminfo.remain_strengthen == 0) {
						TipsManager.ShowTip("物品剩余强化次数已耗尽！");
						return;
					}
					if (togSafety.value && !isEnoughSafty) {
						TipsManager.ShowTip("幸运石不足！");
						return;
					}
					// Bound stones would bind the equipment, so the player must confirm first. The
					// request is then sent from ConfirmDeCom.
					if (isHasBlendStone)
                    { 
                        ShowTiShi();
                        return;
                    }

                    NetProtocol.GoodsStrengthenEquipReq param = new NetProtocol.GoodsStrengthenEquipReq();
					param.id = mStrengthenItem.miteminfo.id;
					param.status = 0;
					if (togSafety.value && mStrengthenItem.miteminfo.strengthen != 0)	//0级不能保护 
                    { 
						param.status = 1;	//0:stongthen 1:strensafely
					}
                    param.type = mSaftyItem;
					Facade.Instance.SendNotification ( CraftCommand.NAME, param, "CRAFT_START_STRENGTHEN");
				}
			}
		}
		else if (material != null) {
			InvGameItem item = new InvGameItem(material.goodsId, 0, 0);
			TipsManager.ShowTip(216, new string[] { item.itemcfg.goodsName });
		}
    }

    void OnClickbtnBuyChance(GameObject go)
    {
        // Reads mStrengthenInfo and both ratios without a null check, so it depends on a preview
        // having filled them.
        int merAmount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mStrengthenInfo.buyBaseMaterial[0].goodsId);
        // This must match the buy-chance material cost shown in UpdateStrengthenCostAndPercent, or
        // the button would pick a different payment path than the one displayed.
        int cost = (int)Math.Ceiling(mStrengthenInfo.buyBaseMaterial[0].num * ratio.ratio * lvRatio.ratio * 0.001f - 0.01f);
        // Having enough buy material sends request type 1 (material); otherwise payment falls to
        // currency with type 0.
        if (merAmount >= cost)
        {
            if (mStrengthenItem != null)
            {
                NetProtocol.GoodsBuyStrengthenNumReq param = new NetProtocol.GoodsBuyStrengthenNumReq();
                param.id = mStrengthenItem.miteminfo.id;
                param.type = 1;  //0：货币  1：材料
                Facade.Instance.SendNotification(CraftCommand.NAME, param, "CRAFT_BUY_STRENGTHEN_CHANCE");
            }
        }
        else
        {
            // When the configured currency is short but gold covers buychancecost, the request is
            // still sent with type 0. When both are short, a tip names the currency and the charge
            // panel opens with funEx "2".
            if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(mStrengthenInfo.buyBase.type) < buychancecost)
            {
                if (PlayerManager.me.gold < buychancecost)
                {
                    string full_text = OTManager.instance.GetOT(mStrengthenInfo.buyBase.type + "_origin");
                    TipsManager.ShowTip(2321, new string[] { full_text });
                    CloseParam param = new CloseParam();
                    param.name = "UI/Prefab/Craft/CraftPanel2";
                    param.funEx = "2";
                    JumpChargePanel.Show(param);
                }
                else
                {
                    if (mStrengthenItem != null)
                    {
                        NetProtocol.GoodsBuyStrengthenNumReq param = new NetProtocol.GoodsBuyStrengthenNumReq();
                        param.id = mStrengthenItem.miteminfo.id;
                        param.type = 0;  //0：货币  1：材料
                        Facade.Instance.SendNotification(CraftCommand.NAME, param, "CRAFT_BUY_STRENGTHEN_CHANCE");
                    }
                }
            }
            else
            {
                if (mStrengthenItem != null)
                {
                    NetProtocol.GoodsBuyStrengthenNumReq param = new NetProtocol.GoodsBuyStrengthenNumReq();
                    param.id = mStrengthenItem.miteminfo.id;
                    param.type = 0;  //0：货币  1：材料
                    Facade.Instance.SendNotification(CraftCommand.NAME, param, "CRAFT_BUY_STRENGTHEN_CHANCE");
                }
            }

        }
    }

	/// <summary>
	/// Lets the safety toggle stay on only if the safety material or enough gold is available.
	/// Otherwise it turns the toggle off and opens the charge panel.
	/// </summary>
	void OnClickbtnChooseSafety(GameObject go) {
		int merAmount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mStrengthenInfo.successBaseMaterial[0].goodsId);
		int cost = (int)Math.Ceiling(mStrengthenInfo.successBaseMaterial[0].num * ratio.ratio * lvRatio.ratio * 0.001f - 0.01f);
		if (merAmount >= cost ) {
			CheckSafety();
		}
		else {
			if (PlayerManager.me.gold < safetycost) {
				togSafety.value = false;
                CloseParam param = new CloseParam();
                param.name = "UI/Prefab/Craft/CraftPanel2";
                param.funEx = "2";
				JumpChargePanel.Show(param);
			} else {
				CheckSafety();
			}
		}
	}

	/// <summary>
	/// Updates only the percentage label: 100% when safety is on, otherwise chance / 100, e.g. a
	/// chance of 8500 shows "85%".
	/// </summary>
	void CheckSafety() {
        if (mStrengthenInfo != null)
        {
            if (togSafety.value)
            {
                txtSuccessPrecentage.text = "100%";
            }
            else
            {
                float chance = mStrengthenInfo.chance / 100f;
                txtSuccessPrecentage.text = chance.ToString() + "%";
            }
        }
	}

	void OnClickPreviewItemSlot(GameObject go) { 
	}

	/// <summary>
	/// Each click flips the tips panel between shown and hidden and refreshes it with the current
	/// stone and level ratio. It does nothing until a preview has set all three fields.
	/// </summary>
	void OnClickPreviewMaterialSlot(GameObject go) {
		if (mStrengthenItem != null && material != null && lvRatio != null) {
            mtips.gameObject.SetActive(!mtips.gameObject.activeInHierarchy);
            mtips.UpdateTips(material, lvRatio);
		}
	}

    void OnClickbtnHelp(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "3");
    }

	/// <summary>
	/// The backpack button fills the grid from the backpack, and the role button fills it from worn
	/// equipment.
	/// </summary>
	void OnClickbtnBackpack(GameObject go) {
		Facade.Instance.SendNotification("CRAFT_FILL_STRENGTHEN_STORAGE_BACKPACK_EQUIP");
	}

	void OnClickbtnRole(GameObject go) {
		Facade.Instance.SendNotification("CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP");
	}

	/// <summary>
	/// Shows the page, fills the grid with worn equipment, selects the role tab and clears any
	/// previous preview.
	/// </summary>
	public void PreparePage() {
		if (this.gameObject.activeInHierarchy == false) {
			this.gameObject.SetActive(true);
		}
		Facade.Instance.SendNotification("CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP");
		btnRole.GetComponent<UIToggle>().value = true;
		ResetPreview();
	}

	/// <summary>
	/// Once the grid exists, selects the worn-equipment toggle and fills it.
	/// </summary>
	void OnInvStorageBuildFinish(GameObject go) {
        togRoleEquip.value = true;
		Facade.Instance.SendNotification("CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP");
	}

    /// <summary>
    /// Resolves the item id through ItemManager and previews it, so a refresh can be driven by id
    /// alone.
    /// </summary>
    public void UpdaatePreview(long id)
    {
        InvGameItem equip = ManagerTemplate<ItemManager>.instance.locateItem(id);
        UpdatePreview(equip);
    }

	/// <summary>
	/// Work is done only when a different reference is passed. Passing the same item again does not
	/// recompute costs, and passing null clears the field and the limit without resetting the
	/// widgets.
	/// </summary>
	public void UpdatePreview(InvGameItem item) {
		if (mStrengthenItem != item) {
			mStrengthenItem = item;

            stl = mStrengthenItem != null ? ManagerTemplate<CraftManager>.instance.GetStrengthLimitByLv(mStrengthenItem.itemcfg.level) : null;
            if (stl != null)
                max_strength_lv = stl.lv;
            if (mStrengthenItem != null)
            {
                // The detail panel is shown only while the item is below the cap;
                // UpdateStrengthenCostAndPercent may change it again below.
                if (mStrengthenItem.miteminfo.strengthen < max_strength_lv)
                {
                    StrengthenDetail.SetActive(true);
                }
                else { 
                    StrengthenDetail.SetActive(false); 
                }

                PreviewItemSlot.UpdateCommonItemSlot(mStrengthenItem, true);
                string color = ManagerTemplate<ItemManager>.instance.GetColorCode(mStrengthenItem.itemcfg);

                UILabel uLabel = PreviewItemSlot.txtItemName;
                // Appends a colored "(LvN)" suffix to the name text that UpdateCommonItemSlot has
                // just set, so that call must come first.
                var temp = uLabel.text;
                uLabel.text = temp + "[" + color + "](Lv" + mStrengthenItem.itemcfg.level + ")[-]";


                // The limit and cap fields must be set before these calls, since the hint, cost
                // and slot updates all read them.
                strLvView.ShowStrenthenLv(maxStrLV, mStrengthenItem.miteminfo.strengthen, max_strength_lv);
                UpdateStrengthenHint(mStrengthenItem);
                UpdateStrengthenCostAndPercent(mStrengthenItem);
                UpdateChooseSlot();
            }
        }
    }

	
	/// <summary>
	/// Returns the page to its empty state. The cached costs, ratios and flags are left as they are
	/// and are replaced by the next preview.
	/// </summary>
	void ResetPreview () {
		mStrengthenItem = null;
        UIEffectPanel.SetActive(false);
		PreviewItemSlot.UpdateCommonItemSlot(null, false);
		PreviewMeterialSlot.UpdateSlotInCostStyle(null, string.Empty, OTManager.instance.GetOT("CRAFT_STRENGTHEN_METERIAL_DEFAULT_NAME"));
        strLvView.ShowStrenthenLv(max_strength_lv, 0, max_strength_lv);
		txtStrengthenHint.text = OTManager.instance.GetOT("CRAFT_STRENGTHEN_HINT6");
		StrengthenHint2.SetActive(false);
		StrengthenDetail.SetActive(false);
        togSafety.value = false;
        mtips.gameObject.SetActive(false);
	}

	/// <summary>
	/// Picks one of three hints: attempts remain (showing the cap and the remaining count),
	/// attempts used up but the cap not reached (buy-chance panel and extra hint shown), or fully
	/// strengthened.
	/// </summary>
	void UpdateStrengthenHint(InvGameItem equip) {
		if (equip != null) {
			if (equip.miteminfo.remain_strengthen > 0) {
				StrengthenHint2.SetActive(false);
                string[] ot_list = new string[2] { max_strength_lv.ToString(), equip.miteminfo.remain_strengthen.ToString() };
				txtStrengthenHint.text = OTManager.instance.GetOT("CRAFT_STRENGTHEN_HINT1", ot_list);
				txtStrengthenHint.gameObject.SetActive(true);
                hint.gameObject.SetActive(false);
			}
            else if (equip.miteminfo.strengthen < max_strength_lv)    //强化等级可提升
            {
				StrengthenHint2.SetActive(true);
				txtStrengthenHint.text = OTManager.instance.GetOT("CRAFT_STRENGTHEN_HINT3");
				txtStrengthenHint.gameObject.SetActive(false);
                hint.gameObject.SetActive(true);
			} else {
				StrengthenHint2.SetActive(false);
				txtStrengthenHint.text = OTManager.instance.GetOT("CRAFT_STRENGTHEN_HINT2");
				txtStrengthenHint.gameObject.SetActive(true);
                hint.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Computes everything for the next level from the item's current strengthen, subtype, level
	/// and color, and caches it for the click handlers. Items already at the cap only get the
	/// material slot reset.
	/// </summary>
	void UpdateStrengthenCostAndPercent(InvGameItem equip) {
        
		if (equip.miteminfo.strengthen < max_strength_lv) {
			mStrengthenInfo = ManagerTemplate<CraftManager>.instance.GetStrengthenConfig(equip.miteminfo.strengthen + 1);	//下一级别的强化规格
			ratio = ManagerTemplate<CraftManager>.instance.GetStrengthenRatioConfig(equip.itemcfg.subtype);
			lvRatio = ManagerTemplate<CraftManager>.instance.GetStrengthenLVRatioConfig(equip.itemcfg.level, equip.itemcfg.color);
            // Each cost is base × ratio × level ratio × 0.001, with 0.01 taken off before
            // Math.Ceiling. For example, 2000 × 1 × 1500 × 0.001 = 3000 gives 2999.99 and then
            // 3000, while 3000.4 gives 3001, so only fractions of 0.01 or less round down.
            float temp  = (mStrengthenInfo.currencyBase * ratio.ratio * lvRatio.ratio*0.001f - 0.01f);	//四舍五入
			int tempCost = (int)Math.Ceiling(temp);
			basecost = tempCost;

            string costStr = SimpleCalculator.FormatNum_Tenthousand(tempCost);

			// Red when bound coin is at or below the cost, matching the equality rule in
			// OnClickbtnStrengthen.
			if (PlayerManager.me.bind_coin <= basecost) {
				txtBaseCost.text = "[ff0000]" + costStr;	//[Default:232,226,212 Textfield Red:255,0,0 Green:0,255,0 Textfield Yellow:223,209,99]
			}
			else {
				txtBaseCost.text = "[00ff00]" + costStr;
			}

			float chance = mStrengthenInfo.chance / 100f;
			txtSuccessPrecentage.text = chance.ToString() + "%";
			// The safety button is enabled here when success is not certain; this method never
			// disables it.
			if (chance < 100f ) {
				btnChooseSafety.isEnabled = true;
			}
			CheckSafety();

            //safety
            spSafetyMoney.gameObject.SetActive(false);
            spSafetyMeterial.gameObject.SetActive(false);
			int safetyCanUseAmount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mStrengthenInfo.successBaseMaterial[0].goodsId);
			// Uses a tolerance of 0.00001 instead of 0.01, e.g. 2.005 gives 1.995 → 2 with 0.01
			// but 2.00499 → 3 here.
			int merCost = (int)Math.Ceiling(mStrengthenInfo.successBaseMaterial[0].num * ratio.ratio * lvRatio.ratio * 0.001f - 0.00001f);
            mSaftyItem = 1;
			// Safety is paid first with material, then with gold at the converted cost. When
			// neither is enough, the material cost is shown in red and isEnoughSafty blocks a safe
			// strengthen.
			if (safetyCanUseAmount >= merCost) {
				txtSafetyCost.text = "[00ff00]" + merCost + "[-]";
                spSafetyMeterial.gameObject.SetActive(true);
				safetycost = merCost;
				isEnoughSafty = true;
			} else {
				float costNum = (mStrengthenInfo.successBase.value * ratio.ratio * lvRatio.ratio*0.001f - 0.01f);	//四舍五入
				int tempSafetyCost = (int)Math.Ceiling(costNum);
				safetycost = tempSafetyCost;

				string costStr3 = SimpleCalculator.FormatNum_Tenthousand(tempSafetyCost);
                if (PlayerManager.me.gold >= safetycost)
                {
                    costStr3 = "[00ff00]" + costStr3 + "[-]";
                    txtSafetyCost.text = costStr3;
                    spSafetyMoney.gameObject.SetActive(true);
                    mSaftyItem = 0;
                    isEnoughSafty = true;
                }
                else {
                    txtSafetyCost.text = "[ff0000]" + merCost + "[-]";
                    spSafetyMeterial.gameObject.SetActive(true);
                    isEnoughSafty = false;
                }
                
			}
			
			//mtl
			if (lvRatio.goods.Count > 0) {
				material = mStrengthenInfo.stone[0];
                isHasBlendStone = true;
				// isHasBlendStone stays true, so confirmation is asked, unless the
				// SpecifyItemUnBlend count alone covers the need or the equipment already has bind
				// == 1.
				int bindMerCount = ManagerTemplate<ItemManager>.instance.SpecifyItemUnBlend(material.goodsId);
				InvGameItem itemInfo = new InvGameItem(material.goodsId, 0, (short)material.num);
				int merCount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(material.goodsId);  //拥有的数量
				string costStr1 = string.Empty;
				
				int needmerCount = material.num * ratio.ratio;

				if (merCount >= needmerCount) {
                    if (bindMerCount >= needmerCount || mStrengthenItem.miteminfo.bind == 1)
                    {
                        isHasBlendStone = false;
                    }
					isMaterialFulfill = true;
					costStr1 = "[00ff00]" + merCount.ToString() + "/" + needmerCount.ToString();
				} else {
					isMaterialFulfill = false;
					costStr1 = "[ff0000]" + merCount.ToString() + "/" + needmerCount.ToString();
				}
				PreviewMeterialSlot.UpdateSlotInCostStyle(itemInfo, costStr1);
			}

            //buy
            if (equip.miteminfo.remain_strengthen == 0 && equip.miteminfo.strengthen < max_strength_lv)
            {
                spBuyChanceMeterial.gameObject.SetActive(false);
                spBuyChanceMoney.gameObject.SetActive(false);
                int tempMeterialAmount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mStrengthenInfo.buyBaseMaterial[0].goodsId);
                int tempMeterialCost = (int)Math.Ceiling(mStrengthenInfo.buyBaseMaterial[0].num * ratio.ratio * lvRatio.ratio * 0.001f - 0.01f); 
                if (tempMeterialAmount >= tempMeterialCost)  
                {
                    txtBuyChanceCost.text = "[00ff00]" + tempMeterialCost;
                    spBuyChanceMeterial.gameObject.SetActive(true);
					buychancecost = tempMeterialCost;
                }
                else 
                {
                    float tempMoneyCost = (mStrengthenInfo.buyBase.value * ratio.ratio * lvRatio.ratio * 0.001f - 0.01f);	//四舍五入
					int tempMoneyGotCost = (int)Math.Ceiling(tempMoneyCost);
					buychancecost = tempMoneyGotCost;
                    string tempstr2 = SimpleCalculator.FormatNum_Tenthousand(tempMoneyGotCost);
					// When the configured currency is short and it is bind_gold, gold can stand in
					// and the gold icon is shown. Otherwise the material cost is shown in red.
					if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(mStrengthenInfo.buyBase.type) < buychancecost) {
						if (mStrengthenInfo.buyBase.type == "bind_gold" && PlayerManager.me.gold >= buychancecost) {	//2、预计消耗绑金且元宝充足，可使用元宝购买
							spBuyChanceMoney.gameObject.SetActive(true);
							txtBuyChanceCost.text = "[00ff00]" + tempstr2;
							spBuyChanceMoney.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName("gold");
                            spBuyChanceMoney.MakePixelPerfect();
						} else {
                            spBuyChanceMeterial.gameObject.SetActive(true);
							txtBuyChanceCost.text = "[ff0000]" + tempMeterialCost;
						}
					} else {
						spBuyChanceMoney.gameObject.SetActive(true);
						spBuyChanceMoney.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(mStrengthenInfo.buyBase.type);
                        spBuyChanceMoney.MakePixelPerfect();
						txtBuyChanceCost.text = "[00ff00]" + tempstr2;
					}
				}
				StrengthenDetail.SetActive(false);
			}
            else {
                StrengthenDetail.gameObject.SetActive(true);
            }
		} else {
			PreviewMeterialSlot.ResetSlotStyle();
		}
	}

	/// <summary>
	/// First clears the new-item icon and red dot on every slot. Then, for slots holding an item,
	/// it sets the red-dot status (1 if ItemManager reports it can be strengthened, else 2) and
	/// ticks the checkmark for the slot whose item id matches the previewed one.
	/// </summary>
	public void UpdateChooseSlot () {
		invStorage.slotlist.ForEach (e => {
            CraftStrengthenStorageSlot target = e as CraftStrengthenStorageSlot;
            target.mCommonItemSlot.icoNewAdd.gameObject.SetActive(false);
            target.nRedHit.gameObject.SetActive(false);
		});

		if (mStrengthenItem != null) {

			var haveGoodsList = invStorage.slotlist.FindAll(e => e.slotItem != null);
            haveGoodsList.ForEach(e =>
                {
                    CraftStrengthenStorageSlot target = e as CraftStrengthenStorageSlot;
                    if (e.slotItem != null) {
                        target.nRedHit.gameObject.SetActive(false);
                        if (ManagerTemplate<ItemManager>.instance.HasEquipSlotCanStrengthen(e.slotItem)) {
                            target.nRedHit.status = 1;
                        } else {
                            target.nRedHit.status = 2;
                        }
                    } else {
                        target.nRedHit.status = 2;
                    }
				// Compares ids rather than references, so a slot holding a different InvGameItem
				// for the same item is still ticked.
				if (e.slotItem.miteminfo.id == mStrengthenItem.miteminfo.id ) {
					target.checkmark.SetActive (true);
				} else {
					target.checkmark.SetActive (false);
				}
			});	
		} else {
			var haveGoodsList = invStorage.slotlist.FindAll(e => e.slotItem != null );
			haveGoodsList.ForEach(e =>
			{
                CraftStrengthenStorageSlot target = e as CraftStrengthenStorageSlot;
                if (e.slotItem != null)
                {
                    target.nRedHit.gameObject.SetActive(false);
                    if (ManagerTemplate<ItemManager>.instance.HasEquipSlotCanStrengthen(e.slotItem))
                    {
                        target.nRedHit.status = 1;
                    }
                    else
                    {
                        target.nRedHit.status = 2;
                    }
                }
                else
                {
                    target.nRedHit.status = 2;
                }
                if (target.checkmark.activeInHierarchy)
                {
                    target.checkmark.SetActive(false);
                }
			});
		}
		
	}

	/// <summary>
	/// Refreshes the slot markers once the storage has been filled.
	/// </summary>
	void OnStorageFillFinish (GameObject go) {
		UpdateChooseSlot();
	}

    /// <summary>
    /// Turns the effect off at once and turns it back on through Invoke with zero delay. Activation
    /// therefore happens as a separate step after the deactivation instead of within the same call.
    /// </summary>
    public void PlayStrengthenSuccessAni()
    {
        UIEffectPanel.SetActive(false);
        strengthenSuccessEffect.SetActive(false);
        this.Invoke("PlaySuccessEffect", 0);
    }

    public void PlaySuccessEffect() {
        UIEffectPanel.SetActive(true);
        strengthenSuccessEffect.SetActive(true);
    }
}
