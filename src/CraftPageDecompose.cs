/*
 * Runs the equipment decomposition page. The player ticks items in the selection storage, and the
 * page rebuilds a locally calculated preview of the returned materials and coin cost. The start
 * button sends the selected item ids to the craft command. When a server preview arrives through
 * the list overload of UpdatePreview, previewStatus freezes the selection and switches the buttons
 * so that only taking the output is possible. ClearPreview animates the last calculated outputs
 * flying off, then resets the selection, preview storage and cost. decomposeitemlist,
 * outputitemlist, costmoney and previewStatus are shared by all these paths, so selection changes
 * go through DecomposeItemOper.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;
using Config;

/// <summary>
/// 装备分解页面
/// </summary>
public class CraftPageDecompose : UIViewBase
{
    public UIButton btnHelp;
    public UIButton btnStartDecompose;
    public UIButton btnTakeOutput;  // 领取
    public UIItemStorage storage;           // 选择存储区
    public UIItemStorage previewStorage;    // 预览存储区

    public UILabel txtDecomposeCost;        // 分解金钱消耗
    public UILabel txtPreviewStorageTitle;  // 预览区标题
    public UISprite spPreviewStorageTitle;  // 预览区标题图标

    public GameObject nPlane;
    public GameObject nStart;
    public GameObject nEnd;

    /// <summary>
    /// Rebuilt from zero by every CalDecomposeResult run, compared with the player's bind coin in
    /// UpdatePreview, and set back to zero by ClearPreview.
    /// </summary>
    int costmoney;                          // 分解金钱消耗
    /// <summary>
    /// True while a server-returned preview is shown; DecomposeItemOper refuses selection changes
    /// then, and UpdatePreview() or ClearPreview set it back to false.
    /// </summary>
    bool previewStatus;                     // 分解结果列表显示状态
    List<InvGameItem> decomposeitemlist = new List<InvGameItem>();  // 要分解的物品列表
    /// <summary>
    /// Holds the locally calculated outputs of the current selection, kept so ClearPreview can
    /// animate them before clearing.
    /// </summary>
    List<InvGameItem> outputitemlist = new List<InvGameItem>();  // 分解产出的物品列表

    public ClonePrefab nCloneCheck; // 分解检查前提示面板
    /// <summary>
    /// Set in CheckListSafety when any selected item needs the confirmation prompt.
    /// </summary>
    bool Tipout = false;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnHelp).onClick = this.OnClickbtnHelp;
        // The start button goes through the safety check first, which either sends at once or
        // waits for the player's answer to the prompt.
        Pool.GetComponent<UIEventListener>(btnStartDecompose).onClick = CheckListSafety;
        Pool.GetComponent<UIEventListener>(btnTakeOutput).onClick = this.OnClickbtnTakeOutput;
    }

    // 点击分解按钮
    void OnClickbtnStartDecompose()
    {
        // An empty selection sends nothing.
        if (decomposeitemlist.Count > 0)
        {
            List<long> itemidlist = new List<long>();
            foreach (var item in decomposeitemlist)
            {
                // Each selected item contributes its id in selection order.
                itemidlist.Add(item.miteminfo.id);
            }
            // request
            GoodsDecomposeReq req = new GoodsDecomposeReq();
            req.id = itemidlist.ToArray();
            Facade.Instance.SendNotification(CraftCommand.NAME, req, "CRAFT_START_DECOMPOSE");
        }
    }

    // 检查装备安全性
    void CheckListSafety(GameObject go)
    {
        Tipout = false;
        for (int i = 0; i < decomposeitemlist.Count; i++)
        {
            // An item with config color 4 or a strengthen level of 7 or more needs confirmation;
            // one such item is enough to hold the send back until the prompt is answered.
            if (decomposeitemlist[i].itemcfg.color == 4 || decomposeitemlist[i].miteminfo.strengthen >= 7)
            {
                ShowTiShi();
                Tipout = true;
            }
        }
        if (!Tipout)
        {
            OnClickbtnStartDecompose();
        }
    }
    void ShowTiShi()
    {
        TiShiView NTiShi = (TiShiView)nCloneCheck.instance;
        // Confirm sends the request and hides the prompt; cancel only hides it and leaves the
        // selection as it is.
        NTiShi.setEvent(ConfirmDeCom, CloseDecom);
        NTiShi.setBtName("确 定", "取 消", 0, 0, 1, string.Empty, string.Empty);
        NTiShi.setDec("你所选取的物品中含有\n[ff0000]上乘品质[-]的物品\n是否确定分解？", 0, 0);
        nCloneCheck.SetActive(true);
    }
    void ConfirmDeCom(GameObject obj)
    {
        OnClickbtnStartDecompose();
        nCloneCheck.SetActive(false);
    }
    void CloseDecom(GameObject obj)
    {
        nCloneCheck.SetActive(false);
    }

    /// <summary>
    /// 点击领取预览按钮
    /// </summary>
    void OnClickbtnTakeOutput(GameObject go)
    {
        Facade.Instance.SendNotification(CraftCommand.NAME, null, "CRAFT_GET_DECOMPOSE_RESULT");
    }

    void OnClickbtnHelp(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftHintPanel", false, "1", 0, null, 100);
    }

    public void PreparePage()
    {
        // Outputs from an earlier visit are dropped, so a later ClearPreview has nothing stale to
        // animate.
        outputitemlist.Clear();
        if (!gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
        // The selection starts empty each time the page is prepared.
        decomposeitemlist = new List<InvGameItem>();
        ResetPage();
        Facade.Instance.SendNotification("CRAFT_FILL_DECOMPOSE_STORAGE");
    }

    void ResetPage()
    {
        txtDecomposeCost.text = string.Empty;// 重置预览区
        // 检查是否有在分解选择区中检视的装备
        Facade.Instance.SendNotification(CraftCommand.NAME, null, "CRAFT_CHECK_DECOMPOSE_STORAGE");
    }

    public void DecomposeItemOper(InvGameItem item, bool isAdd = true)
    {
        // While a server preview is on screen the selection is frozen: the change is refused with
        // tip 355 and the item's slot toggle is turned off.
        if (!previewStatus)
        {
            if (isAdd)
            {
                decomposeitemlist.Add(item);
            }
            else
            {
                // Removal matches by item id, not by reference, and removes only the first match;
                // an item not in the list is ignored.
                var index = decomposeitemlist.FindIndex(e => e.miteminfo.id == item.miteminfo.id);
                if (index != -1)
                {
                    decomposeitemlist.RemoveAt(index);
                }
            }
            // Any accepted change rebuilds the local preview and the cost.
            UpdatePreview();
        }
        else
        {
            TipsManager.ShowTip(355);
            UpdateAutoChooseSlot(item, false);
        }
    }

    // 升级对应格子的选择图标状态
    public void UpdateAutoChooseSlot(InvGameItem item, bool status)
    {
        // Empty slots are filtered out first, so the index found below refers to this filtered
        // list, not to storage.slotlist.
        var slotlist = storage.slotlist.FindAll(e => e.slotItem != null);
        var index = slotlist.FindIndex(e => e.slotItem.miteminfo.id == item.miteminfo.id);
        // An item not shown in the storage leaves every toggle unchanged.
        if (index != -1)
        {
            CraftDecomposeStorageSlot slot = slotlist[index].gameObject.GetComponent<CraftDecomposeStorageSlot>();
            slot.togDecomposeChoose.value = status;
        }
    }

    // 重新匹配选择区的选择状态
    public void RematchChooseSlot()
    {
        // All toggles are cleared first, then each selected item ticks its own slot, so the
        // toggles end up matching decomposeitemlist; each slot is cast to
        // CraftDecomposeStorageSlot.
        foreach (CraftDecomposeStorageSlot item in storage.slotlist)
        {
            item.togDecomposeChoose.value = false;
        }
        foreach (var item in decomposeitemlist)
        {
            UpdateAutoChooseSlot(item, true);
        }
    }

    /// <summary>
    /// 更新预览
    /// </summary>
    public void UpdatePreview()
    {
        // Showing the local preview undoes the server-preview state: start enabled, take disabled,
        // first title and sprite.
        previewStatus = false;
        btnStartDecompose.isEnabled = true;
        btnTakeOutput.isEnabled = false;
        txtPreviewStorageTitle.text = OTManager.instance.GetOT("CRAFT_DECOMPOSE_PREVIEW_TITLE_1");
        spPreviewStorageTitle.spriteName = "YL_BT_04";

        // CalDecomposeResult runs twice. The preview and outputitemlist end up as separate lists
        // with the same contents, and costmoney is rebuilt the same way both times.
        var result = CalDecomposeResult();
        outputitemlist = CalDecomposeResult();
        UpdatePreviewStorage(result);

        // 更新分解所需金额
        string result1 = SimpleCalculator.FormatNum_Tenthousand(costmoney);
        // The cost turns red when it exceeds bind coin and green otherwise, using color tags in
        // the label text; an equal amount shows green.
        if (costmoney > PlayerManager.me.bind_coin)
        {
            result1 = "[ff0000]" + result1;
        }
        else
        {
            result1 = "[00ff00]" + result1;
        }
        txtDecomposeCost.text = result1;
    }

    /// <summary>
    /// 更新返回的预览
    /// </summary>
    public void UpdatePreview(List<DecomposeList> previewlist)
    {
        // A non-empty server preview locks the page: previewStatus blocks selection changes and
        // only the take button stays enabled.
        if (previewlist.Count > 0)
        {
            List<InvGameItem> itemlist = new List<InvGameItem>();
            previewStatus = true;
            btnStartDecompose.isEnabled = false;
            btnTakeOutput.isEnabled = true;
            txtPreviewStorageTitle.text = OTManager.instance.GetOT("CRAFT_DECOMPOSE_PREVIEW_TITLE_2");
            spPreviewStorageTitle.spriteName = "YL_BT_11";
            for (int i = 0; i < previewlist.Count; i++)
            {
                // Each entry becomes an item with location i + 1, so positions start at 1.
                InvGameItem item = new InvGameItem(previewlist[i].cfg_id, (short)(i + 1), previewlist[i].num);
                itemlist.Add(item);
            }
            // The preview storage gets at least one page of slots: with pageSlotnum 20, three
            // entries build 20 slots and 25 entries build 25.
            int containerslotnum = itemlist.Count;
            if (containerslotnum < storage.pageSlotnum)
            {
                containerslotnum = storage.pageSlotnum;
            }
            previewStorage.Build(containerslotnum);
            // Unlike the local preview, the server preview is filled without the special effect.
            previewStorage.needSpecialEffect = false;
            previewStorage.Fill(itemlist);
        }
        else
        {
            // An empty list is treated as the end of a preview and resets the page.
            ClearPreview();
        }
    }

    /// <summary>
    /// 重置预览
    /// </summary>
    public void ClearPreview()
    {
        previewStatus = false;
        btnStartDecompose.isEnabled = true;
        btnTakeOutput.isEnabled = false;
        txtPreviewStorageTitle.text = OTManager.instance.GetOT("CRAFT_DECOMPOSE_PREVIEW_TITLE_1");
        spPreviewStorageTitle.spriteName = "YL_BT_04";
        // Stopping earlier coroutines cancels any fly animation still running before a new one
        // starts.
        StopAllCoroutines();
        // A copy is passed because outputitemlist is cleared on the next line while the coroutine
        // is still reading it.
        StartCoroutine(PlayFun(new List<InvGameItem>(outputitemlist)));
        outputitemlist.Clear();
        List<InvGameItem> itemlist = new List<InvGameItem>();
        int containerslotnum = this.storage.pageSlotnum;
        previewStorage.Build(containerslotnum);
        previewStorage.Fill(itemlist);

        decomposeitemlist = new List<InvGameItem>();
        costmoney = 0;
        txtDecomposeCost.text = string.Empty;
    }

    IEnumerator PlayFun(List<InvGameItem> inv)
    {
        int i = 0;
        // One fly item is spawned per output entry, 0.3 seconds apart; three entries take about
        // 0.9 seconds, counting the wait after the last one.
        while (i < inv.Count)
        {
            FlyItem flyitem = ManagerTemplate<UIManager>.instance.createFlyItem();
            string nameIco = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(inv[i].itemcfg);
            flyitem.SetInfo(nStart, nEnd, nameIco, nPlane, true);

            yield return new WaitForSeconds(0.3f);
            i++;
        }
        // Clears only the copy handed in by ClearPreview.
        inv.Clear();
    }

    /// <summary>
    /// 计算分解的预览结果
    /// </summary>
    List<InvGameItem> CalDecomposeResult()
    {
        List<InvGameItem> result = new List<InvGameItem>();
        // costmoney is reset here, so each call recomputes it from the whole selection.
        costmoney = 0;
        // 逐单个物品分解后整合数据
        foreach (var item in decomposeitemlist)
        {
            var recipe = ManagerTemplate<CraftManager>.instance.GetDecomposeRecipe(item.itemcfg.id);
            // Cost and outputs scale by stack size: a recipe costing 100 per item on a stack of 3
            // adds 300.
            costmoney += recipe.costMoney.value * item.total;
            foreach (var goods in recipe.restoreGoods)
            {
                // Outputs are merged by goods id: two single items returning 3 and 1 of the same
                // goods end up as one entry of 4.
                int index = result.FindIndex(e => e.itemcfg.id == goods.goodsId);
                if (index != -1)
                {
                    result[index].total += (short)(goods.num * item.total);
                }
                else
                {
                    InvGameItem itemGoods = new InvGameItem(goods.goodsId, 0, (short)(goods.num * item.total));
                    result.Add(itemGoods);
                }
            }
            // 强化产出
            if (item.miteminfo.strengthen > 0)
            {
                // Strengthening output needs an exact level entry; a level with no entry in
                // restoreStrengGoods adds nothing.
                int strengthIndex = recipe.restoreStrengGoods.FindIndex(e => e.level == item.miteminfo.strengthen);
                if (strengthIndex != -1)
                {
                    StrengLuckType strengthCost = recipe.restoreStrengGoods[strengthIndex];
                    foreach (var goods in strengthCost.material)
                    {
                        int index = result.FindIndex(e => e.itemcfg.id == goods.goodsId);
                        if (index != -1)
                        {
                            result[index].total += (short)(goods.num*item.total);
                        }
                        else
                        {
                            InvGameItem itemGoods = new InvGameItem(goods.goodsId, 0, (short)(goods.num * item.total));
                            result.Add(itemGoods);
                        }
                    }
                }
                
            }
            // 洗练产出
            if (item.luck > 0)
            {
                // Luck output follows the same exact-level rule, against restoreLuckGoods.
                int lucklv = recipe.restoreLuckGoods.FindIndex(e => e.level == item.luck);
                if (lucklv != -1)
                {
                    StrengLuckType luckcost = recipe.restoreLuckGoods[lucklv];
                    foreach (var goods in luckcost.material)
                    {
                        int index = result.FindIndex(e => e.itemcfg.id == goods.goodsId);
                        if (index != -1)
                        {
                            result[index].total += (short)(goods.num * item.total);
                        }
                        else
                        {
                            InvGameItem itemGoods = new InvGameItem(goods.goodsId, 0, (short)(goods.num * item.total));
                            result.Add(itemGoods);
                        }
                    }
                }
            }
        }
        return result;
    }

    void UpdatePreviewStorage(List<InvGameItem> previewitemlist)
    {
        int containerslotnum = previewitemlist.Count;
        if (containerslotnum < storage.pageSlotnum) // 若确实数量小于容器原有格子总数
        {
            containerslotnum = storage.pageSlotnum;
        }
        previewStorage.Build(containerslotnum);
        List<InvGameItem> itemlist = new List<InvGameItem>();
        for (int i = 0; i < previewitemlist.Count; i++)
        {
            // New items are built from each entry's id and total with locations 1 to n, and the
            // local preview is filled with the special effect on.
            InvGameItem item = new InvGameItem(previewitemlist[i].itemcfg.id, 0, previewitemlist[i].total);
            item.location = (short)(i + 1);
            itemlist.Add(item);
        }
        previewStorage.needSpecialEffect = true;
        previewStorage.Fill(itemlist);
    }
}
