/*
 * Runs the compose page of the craft panel. A recipe picked in the compose menu reaches
 * UpdatePage, which collects its materials, caps the batch count, prices it in bind coin and fills
 * the material slots; the number selector then reports a new batch count to OnNumSelectorUpdate,
 * which rescales cost and counts. The compose button checks recipe, backpack space and coin, then
 * sends a GoodsComposeGoodsReq to CraftCommand typed CRAFT_START_COMPOSE. ComposeDone replays the
 * success effect and resets the page after 0.8 seconds. mRecipe, composeNum, costmoney and
 * myMaterialList are the state these handlers share.
 */
using UnityEngine;
using PrireLin.Managers;
using System.Collections.Generic;
using Config;

public class CraftPageCompose : UIViewBase {
    public UIButton btnHelp;
    public ComposeMenu composeMenu;
    public UIButton btnCompose;
    public CommonItemSlot previewitemslot;
    public GameObject previewTipsPlace;
    public UISprite spCostType;
    public UILabel txtComposeCost;

    public UILabel txtComposeNum;
    public AddMinerNum numSelector;
    public MeterialTips composeMTips;
    private bool isRecipeBuild = false;

    public List<CommonItemSlot> meterialslotlist = new List<CommonItemSlot>();
    private List<RecipeMeterial> myMaterialList = new List<RecipeMeterial>();
    
    private Composecfg mRecipe;
    private int maxComposeNum;
    private int composeNum;
    /// <summary>
    /// Upper bound for maxComposeNum, which also keeps the batch count within the byte sent as
    /// compose_num.
    /// </summary>
    private int composeLimit = 99;
    /// <summary>
    /// Set by UpdatePage; false when the materials cover no full batch, so the compose button shows
    /// tip 219 instead of sending.
    /// </summary>
    private bool cancompose = false;
    private int costmoney;

    public GameObject strengthenSuccessEffect;
    public GameObject UIEffectPanel;

    private void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnHelp).onClick = OnClickbtnHelp;
        meterialslotlist.ForEach(e=>Pool.GetComponent<CommonItemSlot>(e).OnClickCommonItemSlot = OnClickMaterialSlot);
        Pool.GetComponent<CommonItemSlot>(previewitemslot).OnClickCommonItemSlot = OnClickPreviewItemSlot;
        Pool.GetComponent<AddMinerNum>(numSelector).OnProvideNumUpdate = OnNumSelectorUpdate;
        Pool.GetComponent<UIEventListener>(btnCompose).onClick = OnClickbtnCompose;
    }

    private void OnClickbtnCompose(GameObject go)
    {
        if(mRecipe == null){
            TipsManager.ShowTip("请选择合成配方.");
            return;
        }
        //如果包满
        if(ManagerTemplate<ItemManager>.instance.isBackpackFull()){
            TipsManager.ShowTip(201);
            return;
        }
        // 钱不够 - 绑定铜钱
        if(PlayerManager.me.bind_coin <= costmoney){
            string bind_coin_str = OTManager.instance.GetOT("bind_coin_origin");
            TipsManager.ShowTip(2321,new []{bind_coin_str});
            return;
        }

        if(cancompose){
                NetProtocol.GoodsComposeGoodsReq req = new NetProtocol.GoodsComposeGoodsReq();
                req.compose_id = mRecipe.id;
                // The byte cast relies on composeNum staying under 256; the selector maximum
                // handed over by UpdatePage is at most composeLimit.
                req.compose_num = (byte)composeNum;
                PureMVC.Patterns.Facade.Instance.SendNotification(CraftCommand.NAME,req,CraftNotes.CRAFT_START_COMPOSE);
        }
        else{
            TipsManager.ShowTip(219);
        }
    }

    /// <summary>
    /// 添加合成数量
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnNumSelectorUpdate(GameObject go)
    {
        // Reads mRecipe.costMoney, so a recipe must be selected before the selector reports.
        // Example: costMoney.value 200 and FinalNum 3 give costmoney 600, shown red unless
        // bind_coin exceeds 600.
        composeNum = numSelector.FinalNum;
        // 计算花费
        costmoney = mRecipe.costMoney.value * composeNum;
        // 錢是否足夠 - 绑定铜钱
        if(PlayerManager.me.bind_coin <= costmoney){
            txtComposeCost.text = "[ff0000]"+SimpleCalculator.FormatNum_Tenthousand(costmoney);
        }
        else{
            txtComposeCost.text = "[00ff00]"+SimpleCalculator.FormatNum_Tenthousand(costmoney);
        }

        CalCostMaterialNum(myMaterialList);
    }

	private void OnClickPreviewItemSlot(GameObject go)
	{
	}

    /// <summary>
    /// 点击消耗品查看详情
    /// </summary>
    /// <param name="go"> 消耗物品的Tips widget</param>
    private void OnClickMaterialSlot(GameObject go)
	{
		// Slots and materials share indices, so the clicked slot's position picks its material;
		// the bounds and null checks make clicks on spare or empty slots do nothing.
		int idx = meterialslotlist.FindIndex(btn => btn.gameObject == go);
        if(idx >= 0 && idx < meterialslotlist.Count && idx < myMaterialList.Count && myMaterialList[idx].MeterialItem != null){
			// Each click flips the tip's visibility and then refreshes its content either way.
			composeMTips.gameObject.SetActive(!composeMTips.gameObject.activeInHierarchy);
			composeMTips.UpdateTips(myMaterialList[idx]);
		}
	}

    /// <summary>
    /// 準備界面 - 在 CraftPanel 调用
    /// </summary>
    public void PreparePage()
    {
        if(!gameObject.activeInHierarchy){
            gameObject.SetActive(true);
        }
		composeMenu.InitFirstMenu();

		// ResetPage clears mRecipe, so choosing the same recipe again after preparing passes
		// UpdatePage's equality check and rebuilds the page.
		ResetPage ();
    }

    /// <summary>
    /// 幫助 - 彈出 hint 面板
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnClickbtnHelp(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "2", 0, null, 100);
    }

    /// <summary>
    /// 更新,选择的配方
    /// </summary>
    public void UpdatePage(Composecfg recipe)
    {
        //防止多次刷新统一选择对象
        if(mRecipe==recipe) {
            // Reselecting the current recipe keeps the chosen batch count and display; a null
            // recipe while none is selected also stops here.
            return;
        }

        // A null recipe only clears mRecipe; the slots and cost keep what they showed until
        // ResetPage runs.
        mRecipe = recipe;
        //判断是否是在选择列表中选中一个配方的
		if(mRecipe != null)
		{
		    //设置配方物品显示
		    InvGameItem previewitem = new InvGameItem(mRecipe.preview,0,0);
			previewitemslot.UpdateSlotWithLocalNameLabel(mRecipe.preview, -1, previewTipsPlace, true);
		    
			//设置配方消耗的货币种类
		    spCostType.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(mRecipe.costMoney.type);
		    
			//设置配方消耗的物品列表
            myMaterialList = ManagerTemplate<CraftManager>.instance.CollectRecipeMaterial(mRecipe);
            // 计算最大可合成数量
            maxComposeNum = ManagerTemplate<CraftManager>.instance.CalMaxComposeNum(myMaterialList);
            // Example: materials for 0 batches show a count of 1 with composing blocked, 150
            // batches are capped to 99, and 5 batches stay 5.
            if(maxComposeNum == 0) {
                maxComposeNum = 1; // 显示数量默认为一
                cancompose = false; // 不能合成
            } 
            else if(maxComposeNum > composeLimit){
                maxComposeNum = composeLimit;
                cancompose = true;
            }
            else {
                cancompose = true;
            }
            // Each new recipe starts at one batch, matching the selector's initial value set
            // below.
            composeNum = 1; // 合成数量为1
            // 计算花费
            costmoney = mRecipe.costMoney.value * composeNum;
            // 錢是否足夠  - 绑定铜钱
            if(PlayerManager.me.bind_coin <= costmoney){
                txtComposeCost.text = "[ff0000]"+SimpleCalculator.FormatNum_Tenthousand(costmoney);
            }
            else{
                txtComposeCost.text = "[00ff00]"+SimpleCalculator.FormatNum_Tenthousand(costmoney);
            }
            numSelector.InitAddMinerNum(maxComposeNum, 1);
            CalCostMaterialNum(myMaterialList);
		}
    }

    public void ComposeDone()
    {
        PlayComposeSuccessAni();
        // Invoke looks up ResetPage by name, so renaming that method silently stops the delayed
        // reset.
        Invoke("ResetPage", 0.8f);
    }
    
    /// <summary>
    ///	 清除正在选择的配方
    /// </summary>
    public void ResetPage()
    {
        mRecipe = null;
		previewitemslot.UpdateSlotWithLocalNameLabel(0, 0, null);
        spCostType.spriteName = "empty";
        txtComposeCost.text = string.Empty;
        UIEffectPanel.SetActive(false);
        foreach(var slot in meterialslotlist){
            slot.UpdateSlotInCostStyle(null, string.Empty, string.Empty);
        }
        numSelector.ResetAddMinerNum();
        // An empty list makes a later CalCostMaterialNum blank every slot.
        myMaterialList = new List<RecipeMeterial>();
    }

    /// <summary>
    /// 計算,列表的需求物品數量
    /// </summary>
    private void CalCostMaterialNum(List<RecipeMeterial> materiallist)
    {
        // Walks every slot, not every material: slots past the list end or with no material item
        // are blanked. Example: num 2 per batch, composeNum 3 and 5 held gives need 6 and the red
        // text 5/6.
        for(int i=0;i<meterialslotlist.Count;i++){
            if(i<materiallist.Count){
                if(materiallist[i].MeterialItem != null)
                {
                    InvGameItem materialItem = new InvGameItem(materiallist[i].MeterialItem.cfgId, 0, 0);
                    // The held count comes from the item config id of a fresh InvGameItem built
                    // from the material's cfgId.
                    int self_num = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(materialItem.itemcfg.id);
                    string num_cost = string.Empty;
                    int need_num = materiallist[i].MeterialItem.num * composeNum;
                    if(need_num > self_num){
                        num_cost = "[ff0000]" + self_num.ToString() + "/" + need_num.ToString();
                    }
                    else{
                        num_cost = "[00ff00]" + self_num.ToString() + "/" + need_num.ToString();
                    }
                    meterialslotlist[i].UpdateSlotInCostStyle(materialItem, num_cost, string.Empty);
                }
                else{
                    meterialslotlist[i].UpdateSlotInCostStyle(null, string.Empty, string.Empty);
                }
            }
            else{
                meterialslotlist[i].UpdateSlotInCostStyle(null, string.Empty, string.Empty);
            }
        }
    }

    #region 合成成功
    //重置成功动画后再播放
    public void PlayComposeSuccessAni ()
    {
        // Both objects are switched off first and switched on by a deferred zero-delay Invoke, so
        // the effect restarts even when it is still active from a previous compose.
        UIEffectPanel.SetActive(false);
        strengthenSuccessEffect.SetActive(false);

        Invoke("PlayCompseEffect",0f);
    }

    //播放成功的动画
    public void PlayCompseEffect ()
    {
        UIEffectPanel.SetActive(true);
        strengthenSuccessEffect.SetActive(true);
    }
    #endregion
}
