/*
 * Runs the equipment advancement page. Choosing an item from the storage calls UpdatePreview,
 * which looks up the item's advancement recipe, shows the resulting item with a comparison tip,
 * lists each required material with its owned and needed counts, and shows the currency cost.
 * isCanEvolution records whether every listed material is covered; the advance button checks it
 * together with the currency before sending the item id to the craft command. _recipe and
 * _evolutionItem are shared by the preview, the preview-slot click and the advance click.
 * ResetPreview clears them unless the reset follows a finished advancement.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;
using Config;

/// <summary>
/// 装备进阶界面
/// </summary>
public class CraftPageEvolution : UIViewBase
{
    public AddMinerNum addminernum;               // 选择数量
    public UIButton btnEvolution;                 // 进阶界面按钮
    public UIButton btnHelp;

    public CommonItemSlot costslot;               // 进阶界面消耗品框
    public List<CommonItemSlot> costslotlist;     // 进阶界面材料框

    public CommonItemSlot previewslot;            // 预览区装备
    public UIItemStorage storage;                 // 进阶选择区
    
    public UILabel txtEvolutionCost;              // 进阶金钱消耗
    public UISprite spCurrency;                   // 货币图标
    public UILabel txtPreviewStrengthen;          // 预览强化
    public MeterialTips evolutionMTips;           // 材料显示

    /// <summary>
    /// Filled from the recipe in UpdatePreview; a clicked material slot is matched to this list by
    /// index.
    /// </summary>
    List<EvolutionMeterial> myMaterialList = new List<EvolutionMeterial>();
    int strengthenLV = 0;               // 预览强化等级
    private Gradualecfg _recipe;        // 进阶配方配置
    private InvGameItem myItem = null;  // 需要进阶的装备
    // 预览
    public GameObject nNextPos;
    public GameObject nNormalPos;
	public GameObject nArrow ;			//箭头

    /// <summary>
    /// Read-only view of the item chosen for advancement; null when nothing is chosen.
    /// </summary>
    public InvGameItem evolutionItem
    {
        get { return _evolutionItem; }
    }
    private InvGameItem _evolutionItem; // 进阶之前的装备信息
	/// <summary>
	/// False unless a recipe was found and every material count is met; currency is checked
	/// separately when the button is clicked.
	/// </summary>
	bool isCanEvolution;
    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnEvolution).onClick = this.OnClickbtnEvolution;
        Pool.GetComponent<UIEventListener>(btnHelp).onClick = this.OnClickbtnHelp;
        Pool.GetComponent<AddMinerNum>(addminernum).OnProvideNumUpdate = this.OnAddMinerNumChange;
        // The TOUCH_UI listener hides the arrow and is removed in OnDestroy with the same
        // arguments, so the two calls stay paired.
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", nArrowDis);
        costslot.OnClickCommonItemSlot = OnClickbtnCostSlot;

        costslotlist.ForEach(e =>
        {
            e.OnClickCommonItemSlot = this.OnClickMaterialSlot;
        });
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", nArrowDis);
    }

    void OnClickMaterialSlot(GameObject go)
    {
        // FindIndex gives -1 for an unknown slot, which the bounds check rejects; a slot beyond
        // the collected materials, or one without a material item, does nothing.
        int index = costslotlist.FindIndex(btn => btn.gameObject == go);
        if (index < costslotlist.Count && index >= 0 && index<myMaterialList.Count && myMaterialList[index].MeterialItem != null)
        {
            // Clicking a material slot toggles the tip panel's visibility, then fills it with that
            // material.
            evolutionMTips.gameObject.SetActive(!evolutionMTips.gameObject.activeInHierarchy);
            evolutionMTips.UpdateTips(myMaterialList[index]);
        }
    }

    void OnClickbtnCostSlot(GameObject go)
    {
        if (costslot.slotitem != null)
        {
            // Removing the main item clears it locally and notifies the craft logic, then runs a
            // full reset with isEvaDone false, which also drops the recipe.
            _evolutionItem = null;
            Facade.Instance.SendNotification("CRAFT_REMOVE_EVOLUTION_ITEM", costslot.slotitem);
        }
        costslot.ResetSlotStyle();
        ResetPreview(false);
        UpdatePreviewStrengthen();
    }

    void UpdatePreviewStrengthen()
    {
        // The label shows "+N" only for a positive strengthen level; no item, or level 0, leaves
        // it empty.
        strengthenLV = 0;
        if (_evolutionItem != null)
        {
            strengthenLV = _evolutionItem.miteminfo.strengthen;
        }
        if (strengthenLV > 0)
        {
            txtPreviewStrengthen.text = "+" + strengthenLV.ToString();
        }
        else
        {
            txtPreviewStrengthen.text = string.Empty;
        }
    }

    void OnAddMinerNumChange(GameObject go)
    {
        if (this._recipe != null)
        {
            // Cost is the recipe's currency value times the chosen count, so 500 times 3 gives
            // 1500 before formatting; nothing happens without a recipe.
            this.txtEvolutionCost.text = SimpleCalculator.FormatNum_Tenthousand(this._recipe.costCurrency.value * this.addminernum.FinalNum);
        }
    }

    void OnClickbtnHelp(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "4", 0, null, 100);
    }

    void OnClickbtnEvolution(GameObject go)
    {
        // Both the remembered item and the cost slot's item must be present.
        if (_evolutionItem == null || costslot.Item == null)
        {
            TipsManager.ShowTip("请放入需要升阶的物品.");
            return;
        }
		if(!isCanEvolution)
		{
			TipsManager.ShowTip(3805);
			return;
		}
        //判断对应货币
        if (PlayerManager.instance.GetPlayerMoney(_recipe.costCurrency.type) >= _recipe.costCurrency.value)
        {
            GoodsGradualeGoodsReq req = new GoodsGradualeGoodsReq();
            // The request carries only the chosen item's id.
            req.dest_id = _evolutionItem.miteminfo.id;
            Facade.Instance.SendNotification(CraftCommand.NAME, req, "CRAFT_REQ_GRADUALE");
        }
        else
        {
            // The currency name comes from a text key built from the currency type plus "_origin",
            // and it fills tip 2321.
            string currencyname = OTManager.instance.GetOT(_recipe.costCurrency.type + "_origin");
            TipsManager.ShowTip(2321, new string[] { currencyname });
        }
    }

    /// <summary>
    /// With isEvaDone true, the preview slot, recipe and chosen item are kept, so a finished
    /// advancement's result stays on screen while the rest is reset.
    /// </summary>
    public void PreparePage(bool isEvaDone = false)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
        Facade.Instance.SendNotification("CRAFT_FILL_EVOLUTION_STORAGE");
        ResetPreview(isEvaDone);
    }

    /// <summary>
    /// 重置预览
    /// </summary>
    void ResetPreview(bool isEvaDone = false)
    {
        
        costslotlist.ForEach(e =>
        {
            e.ResetSlotStyle();
        });
        costslot.ResetSlotStyle();
        storage.slotlist.ForEach(e =>
        {
            // Every storage slot is cast to CraftEvoStorageSlot so its choose mark can be hidden.
            var _slot = e as CraftEvoStorageSlot;
            _slot.ChooseMark.SetActive(false);
        });
        if (!isEvaDone)
        {
            previewslot.ResetSlotStyle();
            _recipe = null;
            _evolutionItem = null;
        }
        txtEvolutionCost.text = string.Empty;
        spCurrency.spriteName = "empty";
        addminernum.ResetAddMinerNum();
        myItem = null;
        // This runs after the reset, so with isEvaDone true it still shows the kept item's level.
        UpdatePreviewStrengthen();
		nArrow.gameObject.SetActive(false);
    }
    
    void ClickPreviewSlot(GameObject go)
    {
        // Registered as the preview slot's click only once a recipe is found; it reads _recipe and
        // _evolutionItem at click time.
        var pre = ManagerTemplate<CraftManager>.instance.GetGradualeOutput(_recipe);
        // A strengthened or lucky item gets a tip for the output with its strengthen level and
        // luck carried over through StrengthLuck; otherwise the plain output is shown.
        if (_evolutionItem.miteminfo.strengthen > 0 || _evolutionItem.luck > 0)
        {
            var tmpp = ManagerTemplate<AuctionManager>.instance.StrengthLuck(pre.itemcfg.id, _evolutionItem.miteminfo.strengthen, (byte)_evolutionItem.luck, 1);
            NewNormalTips ti = ManagerTemplate<UIManager>.instance.CreateTips();
            ti.ShowTips(tmpp);
        }
        else
        {
            NewNormalTips ti = ManagerTemplate<UIManager>.instance.CreateTips();
            ti.ShowTips(pre);
        }
    }

    /// <summary>
    /// 选择进阶项目
    /// </summary>
    public void UpdatePreview(InvGameItem item)
    {
        _evolutionItem = item;
        // The recipe comes from the item config's evolutionRecipe; a null recipe leaves
        // isCanEvolution false and skips all slot updates, so only the strengthen label is
        // refreshed.
        var r = ManagerTemplate<CraftManager>.instance.GetGradualeRecipe(_evolutionItem.itemcfg.evolutionRecipe);
        this._recipe = r;
        isCanEvolution = false;
        if (this._recipe != null)
        {
            var pre = ManagerTemplate<CraftManager>.instance.GetGradualeOutput(this._recipe);
            myMaterialList = ManagerTemplate<CraftManager>.instance.CollectEvolutionMaterial(this._recipe);
            previewslot.UpdateCommonItemSlot(pre, false);
            previewslot.OnClickCommonItemSlot = this.ClickPreviewSlot;
            // 预览tips
            NewNormalTips ti = ManagerTemplate<UIManager>.instance.CreateTips();
            if (_evolutionItem.miteminfo.strengthen > 0 || _evolutionItem.luck > 0)
            {
                var tmpp = ManagerTemplate<AuctionManager>.instance.StrengthLuck(pre.itemcfg.id, _evolutionItem.miteminfo.strengthen, (byte)item.luck, 1);
                ti.AddCompare(tmpp, "进阶后属性");
            }
            else
            {
                ti.AddCompare(pre, "进阶后属性");
            }
            ti.ShowTips(_evolutionItem);
			nArrow.gameObject.SetActive(true);
            // 显示进阶材料
            isCanEvolution = true;
            for (int i = 0; i < costslotlist.Count; i++)
            {
                // Slots past the recipe's cost goods are emptied, and so are slots for null
                // entries.
                if (i>=this._recipe.costGoods.Count)
                {
                    costslotlist[i].UpdateSlotInCostStyle(null, string.Empty, string.Empty);
                }
                else {
                    if (this._recipe.costGoods[i]!=null)
                    {
                        // 是否有足够材料
                        InvGameItem iteminfo = new InvGameItem(this._recipe.costGoods[i].cfgId, 0, 0);
                        // Owned count against needed count: owning 3 of 5 shows "[ff0000]3/5" and
                        // blocks the advance, while owning 5 or more shows the count in green.
                        int index = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(iteminfo.itemcfg.id);
                        string amount = string.Empty;
                        int needNum = this._recipe.costGoods[i].num;
                        if (needNum > index)
                        {
                            amount = "[ff0000]" + index.ToString() + "/" + needNum.ToString() + "";
                            isCanEvolution = false;
                        }
                        else
                        {
                            amount = "[00ff00]" + index.ToString() + "/" + needNum.ToString() + "";
                        }
                        costslotlist[i].UpdateSlotInCostStyle(iteminfo, amount, string.Empty);
                    }
                    else
                    {
                        costslotlist[i].UpdateSlotInCostStyle(null, string.Empty, string.Empty);
                    }
                }
            }

            // 消耗的主装备
            costslot.UpdateCommonItemSlot(item, false);

            // 货币消耗
            if (PlayerManager.instance.GetPlayerMoney(this._recipe.costCurrency.type) >= this._recipe.costCurrency.value)
            {
                txtEvolutionCost.text = "[00ff00]" + SimpleCalculator.FormatNum_Tenthousand(this._recipe.costCurrency.value);
            }
            else
            {
                txtEvolutionCost.text = "[ff0000]" + SimpleCalculator.FormatNum_Tenthousand(this._recipe.costCurrency.value);
            }
            spCurrency.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(this._recipe.costCurrency.type);
        }
        
        UpdatePreviewStrengthen();

    }

    /// <summary>
    /// Handler for the TOUCH_UI event; its arguments are ignored.
    /// </summary>
    public void nArrowDis(params object[] args)
    {
        nArrow.gameObject.SetActive(false);
    }
}
