/*
 * Mediates between PureMVC notifications, game events and server responses on one side and the
 * multi-page crafting panel on the other; the panel's pages are decompose, compose, strengthen,
 * evolution, transfer and refresh. HandleNotification routes each craft notification to a handler
 * that reads the panel through _UI and does nothing while the panel is not loaded. The fill
 * handlers rebuild storage grids from ItemManager lists: they filter and sort items, usually copy
 * them and number their locations, size the grid to a multiple of three with a minimum, fill it,
 * then mark equipped items. The four protocol handlers registered in OnRegister mostly just set
 * flag fields. _OnPlayerGoodsUpdate reads those flags on the next backpack or equipment update, or
 * when OnRefreshComplete calls it, and only then finishes the refresh or transfer display.
 */
using System;
using System.Collections.Generic;
using PrireLin;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;

public class CraftMediator : Mediator
{

    /// <summary>
    /// Passed to the base constructor as this mediator's registration name; the constructor's data
    /// argument is not stored anywhere.
    /// </summary>
    public static string NAME = "CraftMediator";
    public CraftMediator(object data)
        : base(NAME)
    {

    }

    /// <summary>
    /// Looks the panel up by prefab path on every read and casts with as, so it is null both when
    /// the panel is not loaded and when the found object is not a CraftPanel; that is why every
    /// handler tests it first, and why a method that touches _UI many times repeats the lookup each
    /// time.
    /// </summary>
    CraftPanel _UI
    {
        get { return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Craft/CraftPanel2") as CraftPanel; }
    }

    CraftScene _scene;

    /// <summary>
    /// PureMVC delivers to HandleNotification only the names in this list, so a new case in the
    /// switch also needs its name added here or it never fires; the list is rebuilt on each call.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        var notifiList = new List<string>();
        notifiList.Add("CRAFT_SHOW_PANEL");
        notifiList.Add("CRAFT_REF_PANEL");
        notifiList.Add("CRAFT_REF_PANEL_WITH_INDEX");
        notifiList.Add("CRAFT_STRENGTHEN_ITEM_CHANCE_UPDATE");
        notifiList.Add("CRAFT_CHOOSE_DECOMPOSE_ITEM");
        notifiList.Add("CRAFT_REVERT_DECOMPOSE_ITEM");
        notifiList.Add("CRAFT_CHOOSE_DECOMPOSE_ITEM_OUTSIDE");
        notifiList.Add("CRAFT_CHOOSE_RECIPE");
        notifiList.Add("CRAFT_CHOOSE_EVOLUTION_ITEM");
        notifiList.Add("CRAFT_REMOVE_EVOLUTION_ITEM");
        notifiList.Add("CRAFT_REMOVE_TRANSFER_BASE_ITEM");
        notifiList.Add("CRAFT_REMOVE_TRANSFER_NEXT_ITEM");
        notifiList.Add("CRAFT_CHOOSE_COMPOSE_MENU_FIRST");
        notifiList.Add("CRAFT_CHOOSE_COMPOSE_MENU_SECOND");
        notifiList.Add("CRAFT_LOCATE_RECIPE");
        notifiList.Add("CRAFT_CHOOSE_STRENGTHEN_EQUIP");
        notifiList.Add("CRAFT_CHOOSE_EMPTY_EQUIP_SLOT");

        notifiList.Add("CRAFT_MERGE_DONE");
        notifiList.Add("CRAFT_EVOLUTON_DONE");
        notifiList.Add("CRAFT_GRADUALE_DONE");
        notifiList.Add("CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP");
        notifiList.Add("CRAFT_FILL_STRENGTHEN_STORAGE_BACKPACK_EQUIP");
        notifiList.Add("CRAFT_FILL_DECOMPOSE_STORAGE");
        notifiList.Add("CRAFT_FILL_EVOLUTION_STORAGE");
        notifiList.Add("CRAFT_UPDATE_PREVIEW_STORAGE");
        notifiList.Add("CRAFT_CLEAR_PREVIEW_STORAGE");
        notifiList.Add("CRAFT_FILL_TRANSFER_STORAGE");
        notifiList.Add("CRAFT_FILL_REFRESH_STORAGE");

        notifiList.Add("CRAFT_CHOOSE_TRANSFER_ITEM");
        notifiList.Add("CRAFT_CHOOSE_REFRESH_ITEM");
        notifiList.Add("CRAFT_REMOVE_REFRESH_FIRST_ITEM");
        notifiList.Add("CRAFT_REMOVE_REFRESH_COST_ITEM");

        notifiList.Add("CRAFT_TRANSFER_BASE_REFRESH");
        notifiList.Add("CRAFT_FILL_REFRESH_COST_STORAGE");
        notifiList.Add("CRAFT_REFRESH_COMPLETE");

        return notifiList;

    }

    /// <summary>
    /// Each body is cast straight to the type its handler takes, so a sender must pass exactly that
    /// type; a mismatched body throws InvalidCastException, while a null reference body goes on to
    /// the handler, some of which check for null and some of which do not.
    /// </summary>
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        string notifiName = notification.Name;
        if (notifiName == null) return;
        switch (notifiName)
        {
            case "CRAFT_SHOW_PANEL":
                OnShowPanel();
                break;
            case "CRAFT_REF_PANEL":
                OnRefPanel();
                break;
            case "CRAFT_REF_PANEL_WITH_INDEX":
                // Unboxing to int needs a boxed int body; a null body or a boxed short or byte
                // throws here instead of reaching the handler.
                OnRefPanelWithIndex((int)notification.Body);
                break;
            case "CRAFT_STRENGTHEN_ITEM_CHANCE_UPDATE":
                OnStrengthenChanceUpdate((GoodsBuyStrengthenNumResp)notification.Body);
                break;
            case "CRAFT_CHOOSE_DECOMPOSE_ITEM":
                OnChooseDecomposeItem((InvGameItem)notification.Body);
                break;
            case "CRAFT_REVERT_DECOMPOSE_ITEM":
                OnRevertDecomposeItem((InvGameItem)notification.Body);
                break;
            case "CRAFT_CHOOSE_DECOMPOSE_ITEM_OUTSIDE":
                OnChooseDecomposeItemOutside((InvGameItem)notification.Body);
                break;
            case "CRAFT_CHOOSE_RECIPE":
                OnChooseRecipe((Config.Composecfg)notification.Body);
                break;
            case "CRAFT_CHOOSE_TRANSFER_ITEM":
                OnTisChooseTransfer((InvGameItem)notification.Body);
                break;
            case "CRAFT_CHOOSE_REFRESH_ITEM":
                OnTisChooseRefresh((InvGameItem)notification.Body);
                break;
            case "CRAFT_CHOOSE_EVOLUTION_ITEM":
                OnChooseEvolutionItem((InvGameItem)notification.Body);
                break;
            case "CRAFT_REMOVE_EVOLUTION_ITEM":
                OnRemoveEvolutionItem((InvGameItem)notification.Body);
                break;
            case "CRAFT_REMOVE_TRANSFER_BASE_ITEM":
            // Both transfer removal names share one handler because it only clears the choose mark
            // of the slot whose item id matches, whichever side was removed.
            case "CRAFT_REMOVE_TRANSFER_NEXT_ITEM":
                OnRemoveTransferBaseItem((InvGameItem)notification.Body);
                break;
            case "CRAFT_REMOVE_REFRESH_FIRST_ITEM":
                // The byte selects the refresh slot, 1 for the first item and 2 for the cost item;
                // OnRemoveRefreshItem both branches on it and forwards it to RestSlot_CDEC.
                OnRemoveRefreshItem((InvGameItem)notification.Body, 1);
                break;
            case "CRAFT_REMOVE_REFRESH_COST_ITEM":
                OnRemoveRefreshItem((InvGameItem)notification.Body, 2);
                break;
            case "CRAFT_CHOOSE_COMPOSE_MENU_FIRST":
                OnChooseComposeMenuFirst((Recipe)notification.Body);
                break;
            case "CRAFT_CHOOSE_COMPOSE_MENU_SECOND":
                OnChooseComposeMenuSecond((SubRecipe)notification.Body);
                break;
            case "CRAFT_LOCATE_RECIPE":
                OnLocateRecipe((Config.Composecfg)notification.Body);
                break;
            case "CRAFT_CHOOSE_STRENGTHEN_EQUIP":
                OnChooseStrengthenEquip((InvGameItem)notification.Body);
                break;
            case "CRAFT_CHOOSE_EMPTY_EQUIP_SLOT":
                OnChooseEmptyEquipSlot();
                break;
            case "CRAFT_TRANSFER_BASE_REFRESH":
                // Reuses the transfer grid fill with the body as the base item, so the grid is
                // narrowed to valid partners of that item.
                OnFillTransferStorage((InvGameItem)notification.Body);

                break;


            case "CRAFT_MERGE_DONE":
                OnMergeDone();
                break;
            case "CRAFT_EVOLUTON_DONE":
                OnEvolutionDone();
                break;
            case "CRAFT_GRADUALE_DONE":
                OnGradualeDone();
                break;
            case "CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP":
                OnFillStrengthenStorageWareEquip();
                break;
            case "CRAFT_FILL_STRENGTHEN_STORAGE_BACKPACK_EQUIP":
                OnFillStrengthenStorageBackpackEquip();
                break;
            case "CRAFT_FILL_DECOMPOSE_STORAGE":
                OnFillDecomposeStorage();
                break;
            case "CRAFT_FILL_EVOLUTION_STORAGE":
                OnFillEvolutionStorage();
                break;
            case "CRAFT_FILL_TRANSFER_STORAGE":
                // With no argument, item_sunny starts as null and OnFillTransferStorage falls back
                // to the page's current base item if one is set.
                OnFillTransferStorage();
                break;
            case "CRAFT_FILL_REFRESH_STORAGE":
                OnFillRefreshStorage();
                break;
            case "CRAFT_FILL_REFRESH_COST_STORAGE":
                // Passing the body as item_sunny switches the refresh grid to backpack items that
                // fit the chosen first item; without a body all candidates are listed.
                OnFillRefreshStorage((InvGameItem)notification.Body);
                break;
            case "CRAFT_UPDATE_PREVIEW_STORAGE":
                OnUpdatePreviewStorage((List<DecomposeList>)notification.Body);
                break;
            case "CRAFT_CLEAR_PREVIEW_STORAGE":
                OnClearPreviewStorage();
                break;

            case "CRAFT_REFRESH_COMPLETE":
                OnRefreshComplete();
                break;

        }
    }


    /// <summary>
    /// Only the decompose page's preview is cleared; nothing happens while the panel is not loaded.
    /// </summary>
    void OnClearPreviewStorage()
    {
        if (_UI != null)
        {
            //目的为了清空预览模块
            var list = new List<DecomposeList>();
            _UI.pageDecompose.ClearPreview();
        }
    }

    /// <summary>
    /// The list goes to the decompose page unchanged; it is not checked for null or emptiness here.
    /// </summary>
    void OnUpdatePreviewStorage(List<DecomposeList> previewlist)
    {
        if (_UI != null)
        {
            _UI.pageDecompose.UpdatePreview(previewlist);
        }

    }

    /// <summary>
    /// A null recipe is ignored, so the compose page keeps whatever it showed before.
    /// </summary>
    void OnChooseRecipe(Config.Composecfg recipe)
    {
        if (_UI != null && recipe != null)
        {
            _UI.pageCompose.UpdatePage(recipe);
        }

    }


    /// <summary>
    /// The equip is passed on as is, including null, to the strengthen page's preview.
    /// </summary>
    void OnChooseStrengthenEquip(InvGameItem equip)
    {
        if (_UI != null)
        {
            _UI.pageStrengthen.UpdatePreview(equip);
        }

    }


    /// <summary>
    /// Refreshes the strengthen page's chosen-slot display after an empty equipment slot is picked.
    /// </summary>
    void OnChooseEmptyEquipSlot()
    {
        if (_UI != null)
        {
            _UI.pageStrengthen.UpdateChooseSlot();

        }

    }

    /// <summary>
    /// Works in two passes over the grid: the first clears every choose mark, the second sets the
    /// mark on every slot whose item id equals the chosen item's. Matching uses miteminfo.id and
    /// not the reference, because the fill methods put fresh InvGameItem copies into the slots. The
    /// item must be non-null, since its id is read for each filled slot, and every slot must be a
    /// CraftEvoStorageSlot for the as-cast to yield a usable object.
    /// </summary>
    void OnChooseEvolutionItem(InvGameItem item)
    {
        if (_UI != null)
        {
            _UI.pageEvolution.UpdatePreview(item);
            //标记选中项
            _UI.pageEvolution.storage.slotlist.ForEach(e =>
            {
                var slot = e as CraftEvoStorageSlot;
                slot.ChooseMark.SetActive(false);
            });
            var markitemlist = item;
            _UI.pageEvolution.storage.slotlist.ForEach(e =>
            {
                
                if (e.slotItem != null && e.slotItem.miteminfo.id == markitemlist.miteminfo.id)
                {
                    var slot = e as CraftEvoStorageSlot;
                    slot.ChooseMark.SetActive(true);
                }
            });
        }
    }

    /// <summary>
    /// Item waiting in the open transfer tip until its button is pressed; ClickTipsBt applies it.
    /// It is never cleared, so the next tip simply overwrites it.
    /// </summary>
    InvGameItem fr_item;
    /// <summary>
    /// Same role as fr_item for the refresh page's tip, applied under the key "fr2".
    /// </summary>
    InvGameItem fr_item_2;

    /// <summary>
    /// Acts only while the transfer page is active in the hierarchy and the item is non-null. With
    /// isChooseTips set, it stores the item, opens a tip with one button and leaves the actual
    /// choice to ClickTipsBt; otherwise it selects the item at once. When a base item is already
    /// placed, the tip first adds a comparison against it.
    /// </summary>
    void OnTisChooseTransfer(InvGameItem item)
    {
        if (_UI != null && _UI.pageTransfer.gameObject.activeInHierarchy && item != null)
        {
            if (_UI.pageTransfer.isChooseTips)
            {
                fr_item = item;
                NewNormalTips _tips = ManagerTemplate<UIManager>.instance.CreateTips();
             
                if (_UI.pageTransfer.baseItem != null)
                {
                    _tips.AddCompare(_UI.pageTransfer.baseItem, "传承后属性");
                }
                // The label array and key array are parallel, so the single button carries the key
                // "fr" that ClickTipsBt switches on.
                _tips.CreateBtList(new string[] { "放入" },
                                  new string[] { "fr" }, ClickTipsBt);
                _tips.ShowTips(item);
            }
            else
            {
                OnChooseTransfer(item);
            }
        }
    }

    /// <summary>
    /// Shared button callback for both tips: "fr" applies fr_item to the transfer page and "fr2"
    /// applies fr_item_2 to the refresh page, closing the tip first in each case. Any other key
    /// does nothing and leaves the tip open.
    /// </summary>
    void ClickTipsBt(string key, NewNormalTips nnt)
    {
        if (key == "fr")
        {
            ManagerTemplate<UIManager>.instance.CloseTips();
            if (fr_item != null)
            {
                OnChooseTransfer(fr_item);
            }
        }
        else if (key == "fr2")
        {
            ManagerTemplate<UIManager>.instance.CloseTips();
            if (fr_item_2 != null)
            {
                OnChooseRefresh(fr_item_2);
            }
        }
    }

    /// <summary>
    /// Shows the item in the transfer preview, then repeats the evolution page's two-pass marking:
    /// clear every mark, then mark each slot whose item id matches. Slots must be
    /// CraftTransferStorageSlot, and item must be non-null because its id is read.
    /// </summary>
    void OnChooseTransfer(InvGameItem item)
    {
        if (_UI != null)
        {
            _UI.pageTransfer.UpdatePreview(item);
            //标记选中项
            _UI.pageTransfer.storage.slotlist.ForEach(e =>
            {
                var slot = e as CraftTransferStorageSlot;
                slot.ChooseMark.SetActive(false);
            });
            var markitemlist = item;
            _UI.pageTransfer.storage.slotlist.ForEach(e =>
            {

                if (e.slotItem != null && e.slotItem.miteminfo.id == markitemlist.miteminfo.id)
                {
                    var slot = e as CraftTransferStorageSlot;
                    slot.ChooseMark.SetActive(true);
                }
            });
        }
    }

    /// <summary>
    /// Refresh-page counterpart of OnTisChooseTransfer: it needs the refresh page active and a
    /// non-null item, compares against nFirstItem when that is set, and uses the button key "fr2"
    /// so ClickTipsBt routes the choice to OnChooseRefresh.
    /// </summary>
    void OnTisChooseRefresh(InvGameItem item)
    {
        if (_UI != null && _UI.pageRefresh.gameObject.activeInHierarchy && item != null)
        {
            if (_UI.pageRefresh.isChooseTips)
            {
                fr_item_2 = item;
                NewNormalTips _tips = ManagerTemplate<UIManager>.instance.CreateTips();
                if (_UI.pageRefresh.nFirstItem!=null)
                {
                    _tips.AddCompare(_UI.pageRefresh.nFirstItem, "洗练后属性");
                }
                _tips.CreateBtList(new string[] { "放入" },
                                  new string[] { "fr2" }, ClickTipsBt);
                _tips.ShowTips(item);
            }
            else
            {
                OnChooseRefresh(item);
            }
        }
    }

    /// <summary>
    /// Previews the item on the refresh page, then clears all choose marks and marks the slots
    /// whose item id matches; slots must be CraftRefreshStorageSlot.
    /// </summary>
    void OnChooseRefresh(InvGameItem item)
    {
        if (_UI != null)
        {
           
            _UI.pageRefresh.UpdatePreview(item);
            //标记选中项
            _UI.pageRefresh.storage.slotlist.ForEach(e =>
            {
                var slot = e as CraftRefreshStorageSlot;
                slot.ChooseMark.SetActive(false);
            });
            var markitemlist = item;
            _UI.pageRefresh.storage.slotlist.ForEach(e =>
            {

                if (e.slotItem != null && e.slotItem.miteminfo.id == markitemlist.miteminfo.id)
                {
                    var slot = e as CraftRefreshStorageSlot;
                    slot.ChooseMark.SetActive(true);
                }
            });
        }
    }

    /// <summary>
    /// Only clears the mark on slots holding an item with the same id; other marks and the page's
    /// preview are left untouched.
    /// </summary>
    void OnRemoveEvolutionItem(InvGameItem item)
    {
        if (_UI != null)
        {

            _UI.pageEvolution.storage.slotlist.ForEach(e =>
            {
            
                if (e.slotItem != null && e.slotItem.miteminfo.id == item.miteminfo.id)
                {
                    var slot = e as CraftEvoStorageSlot;
                    slot.ChooseMark.SetActive(false);
                }
            });

        }
    }

    /// <summary>
    /// Clears the choose mark on the matching transfer slots only; the page's base and next item
    /// fields are not changed here.
    /// </summary>
    void OnRemoveTransferBaseItem(InvGameItem item)
    {
        if (_UI != null)
        {

            _UI.pageTransfer.storage.slotlist.ForEach(e =>
            {
                
                if (e.slotItem != null && e.slotItem.miteminfo.id == item.miteminfo.id)
                {
                    var slot = e as CraftTransferStorageSlot;
                    slot.ChooseMark.SetActive(false);
                }
            });

        }
    }
    /// <summary>
    /// Always clears the removed item's mark, then resets the page slot via RestSlot_CDEC(type).
    /// When the first item is removed (type 1), the current cost item's mark is also cleared. For
    /// example, with first A and cost B, type 1 clears both A's and B's marks, while type 2 for B
    /// clears only B's.
    /// </summary>
    void OnRemoveRefreshItem(InvGameItem item,byte type)
    {
        if (_UI != null)
        {
            if (type == 1 && _UI.pageRefresh.nCostItem != null)//如果是洗练的
            {
                _UI.pageRefresh.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null && e.slotItem.miteminfo.id == _UI.pageRefresh.nCostItem.miteminfo.id)
                    {
                        var slot = e as CraftRefreshStorageSlot;
                        slot.ChooseMark.SetActive(false);
                    }
                });
            }

            _UI.pageRefresh.storage.slotlist.ForEach(e =>
            {

                if (e.slotItem != null && e.slotItem.miteminfo.id == item.miteminfo.id)
                {
                    var slot = e as CraftRefreshStorageSlot;
                    slot.ChooseMark.SetActive(false);
                }
            });
            _UI.pageRefresh.RestSlot_CDEC(type);

        }
    }

    /// <summary>
    /// Toggles the panel: it is shown if not yet shown and closed otherwise. The extra ShowUIPanel
    /// arguments are passed through as given.
    /// </summary>
    void OnShowPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Craft/CraftPanel2"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Craft/CraftPanel2", true, "0", 0, null, 100);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Craft/CraftPanel2");
        }
    }

    /// <summary>
    /// Re-evaluates only the compose and strengthen hints; the other pages are not touched.
    /// </summary>
    void OnRefPanel()
    {
        if (_UI != null)
        {
            _UI.CheckPageComposeHint();
            _UI.CheckPageStrengthenHint();
        }
    }

    /// <summary>
    /// Turns on toggle i and prepares the matching page: 0 decompose, 1 compose, 2 strengthen, 3
    /// evolution, 4 transfer, 5 refresh. The togpagelist indexer runs before the switch, so an
    /// index outside that list throws before any page is prepared. An index inside the list but
    /// above 5 only switches the toggle.
    /// </summary>
    void OnRefPanelWithIndex(int i)
    {
        if (_UI != null)
        {
            _UI.togpagelist[i].value = true;
            switch (i)
            {
                case 0:
                    _UI.pageDecompose.PreparePage();
                    break;
                case 1:
                    _UI.pageCompose.PreparePage();
                    break;
                case 2:
                    _UI.pageStrengthen.PreparePage();
                    break;
                case 3:
                    _UI.pageEvolution.PreparePage();
                    break;
                case 4:
                    _UI.pageTransfer.PreparePage();
                    break;
                case 5:
                    _UI.pageRefresh.PreparePage();
                    break;

            }


        }
    }

    /// <summary>
    /// Builds the strengthen grid from worn equipment. EquipList is copied before RemoveAll and
    /// Sort, so the manager's list is left as it was. Items that cannot be strengthened are dropped
    /// and the rest are sorted by location. Unlike the other grids, this one is filled with the
    /// manager's own item objects and not with copies.
    /// </summary>
    void OnFillStrengthenStorageWareEquip()
    {
        if (_UI != null)
        {
            var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
            list.RemoveAll(e =>
            {
                return e.itemcfg.canStrengthen == 0;
            });

            list.Sort(new ItemManager.SortItemByLoc());

            // Rounds the count up to a multiple of three with a floor of 15 slots. For example, 7
            // items give 7 + 3 - 1 = 9, which rises to 15; 16 give 18; 0 give 15.
            int index = list.Count;
            index = list.Count % 3 == 0 ? index : (index + 3 - list.Count % 3);
            index = index >= 15 ? index : 15;

            // The slots are built before Fill so each item has a slot. UpdateChooseSlot then
            // re-marks the selection on the new slots, and the scroll view is reset to its start.
            _UI.pageStrengthen.invStorage.Bulid_Sunny(index);
            _UI.pageStrengthen.invStorage.Fill(list);
            _UI.pageStrengthen.UpdateChooseSlot();
            _UI.pageStrengthen.invStorage.scrollview.ResetPosition();
        }
    }

    /// <summary>
    /// Backpack variant of the strengthen grid: RemoveAll and Sort run directly on the list
    /// returned by GetItemlistByType(1), with no copy made here. Sizing and filling are the same as
    /// the worn-equipment variant, including the 15-slot floor.
    /// </summary>
    void OnFillStrengthenStorageBackpackEquip()
    {
        if (_UI != null)
        {
            var list = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
            list.RemoveAll(e =>
            {
                return e.itemcfg.canStrengthen == 0;
            });

            list.Sort(new ItemManager.SortItemByLoc());

            int index = list.Count;
            index = list.Count % 3 == 0 ? index : (index + 3 - list.Count % 3);
            index = index >= 15 ? index : 15;

            _UI.pageStrengthen.invStorage.Bulid_Sunny(index);
            _UI.pageStrengthen.invStorage.Fill(list);
            _UI.pageStrengthen.UpdateChooseSlot();
            _UI.pageStrengthen.invStorage.scrollview.ResetPosition();
        }
    }

    void OnFillDecomposeStorage()
    {
        if (_UI != null)
        {
            {
                // The decompose grid is sized to the manager's storageSize, not to the item count,
                // so it keeps a fixed capacity.
                int storageSize = ManagerTemplate<ItemManager>.instance.storageSize;
                _UI.pageDecompose.storage.Build(storageSize);
            }

            // Fills the grid with copies made from each item's miteminfo, numbered 1, 2, 3 in list
            // order. The location therefore reflects the position in this grid: the third item
            // gets location 3, whatever its backpack slot. isNeedPress3 is set before Fill, and
            // RematchChooseSlot runs after it so existing selections are marked on the new slots.
            var list = ManagerTemplate<ItemManager>.instance.GetCanDecomposeItemlist();
            var cloneList = new List<InvGameItem>();
            for (int i = 0; i < list.Count; i++)
            {
                var cloneItem = new InvGameItem(list[i].miteminfo);
                cloneItem.location = (short)(i + 1);
                cloneList.Add(cloneItem);
            }
            _UI.pageDecompose.storage.isNeedPress3 = true;
            _UI.pageDecompose.storage.Fill(cloneList);

            _UI.pageDecompose.RematchChooseSlot();

        }

    }

    /// <summary>
    /// Builds the evolution grid from GetCanEvolutionItemlist. It copies the items with locations 1
    /// to n and sizes the grid to a multiple of three with a floor of 18; for example, 20 items
    /// give 21 slots and 4 give 18. All slot markers are reset, the grid is filled, each slot's red
    /// hint status is set, and finally slots whose item is in EqiList get the isEq marker.
    /// </summary>
    void OnFillEvolutionStorage()
    {
        if (_UI != null)
        {
            var list = ManagerTemplate<ItemManager>.instance.GetCanEvolutionItemlist();
            var cloneList = new List<InvGameItem>();

            for (int i = 0; i < list.Count; i++)
            {
                var cloneItem = new InvGameItem(list[i].miteminfo);

                cloneItem.location = (short)(i + 1);
                cloneList.Add(cloneItem);
            }

            int index = list.Count;
            index = list.Count % 3 == 0 ? index : (index + 3 - list.Count % 3);
            index = index >= 18 ? index : 18;

            _UI.pageEvolution.storage.Bulid_Sunny(index);
            // Hides the equipped marker and red hint on every freshly built slot, so nothing from
            // an earlier fill is left showing.
            foreach (var oneslot in _UI.pageEvolution.storage.slotlist)
            {
                if (oneslot != null)
                {
                    var evoSlot = oneslot as CraftEvoStorageSlot;
                    evoSlot.isEq.SetActive(false);
                    evoSlot.nRedHit.gameObject.SetActive(false);

                }
            }


            _UI.pageEvolution.storage.Fill(cloneList);
            int i1 = 0;
            foreach (InvGameItem oneitem in cloneList)
            {
                _UI.pageEvolution.storage.slotlist.ForEach(e =>
                {
                    // Filled slots get status 1 when UpdateEvolutionRedHint returns true for their
                    // item and 2 otherwise, with isEq and the hint object hidden first; empty
                    // slots always get status 2.
                    if (e.slotItem != null)
                    {
                       
                        var slot = e as CraftEvoStorageSlot;
                        slot.isEq.SetActive(false);
                        slot.nRedHit.gameObject.SetActive(false);

                        if (ManagerTemplate<ItemManager>.instance.UpdateEvolutionRedHint(e.slotItem))
                        {
                            slot.nRedHit.status = 1;
                        }
                        else
                        {
                            slot.nRedHit.status = 2;
                        }
                    }
                    else
                    {
                        var slot = e as CraftEvoStorageSlot;
                        slot.nRedHit.status = 2;
                    }
                });
                ++i1;
            }

            //获取装备列表
            var eqmlist = ManagerTemplate<ItemManager>.instance.EqiList();
            // Matching is by id because the slots hold copies; each slot whose item id appears in
            // EqiList shows isEq.
            foreach (InvGameItem oneitem in eqmlist)
            {
                _UI.pageEvolution.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null && e.slotItem.miteminfo.id == oneitem.miteminfo.id)
                    {
                        var evoSlot = e as CraftEvoStorageSlot;
                        evoSlot.isEq.SetActive(true);
                    }



                });
            }
        }
    }

    /// <summary>
    /// Builds the transfer grid from worn equipment plus backpack type 1 items that can be
    /// strengthened. With no base item, only items with strengthen above 0 remain as possible
    /// sources. With a base item, the remaining items have a config level at or above the base's
    /// and a strengthen strictly below it. For example, for a base at level 40 with +5, a level 45
    /// item with +3 stays, while a level 40 item with +5 (the base itself included) and a level 30
    /// item are dropped.
    /// </summary>
    void OnFillTransferStorage(InvGameItem item_sunny = null)
    {
        if (_UI != null)
        {
            // Called without an argument, for instance from DelayBack, the fill keeps the current
            // base item's filter, so a backpack refresh does not widen the list.
            if (item_sunny == null && _UI.pageTransfer.baseItem != null && _UI.pageTransfer.baseItem.miteminfo != null)
            {
                item_sunny = _UI.pageTransfer.baseItem;
            }
            var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
            var list2 = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
            List<InvGameItem> nList = new List<InvGameItem>();

            nList.AddRange(list);
            nList.AddRange(list2);
            nList.RemoveAll(e =>
            {
                return e.itemcfg.canStrengthen == 0;
            });

            if (item_sunny == null)
            {
                nList.RemoveAll(e =>
                {
                    return e.miteminfo.strengthen <= 0;
                });
            }
            else
            {
                nList.RemoveAll(e =>
                {
                    return e.itemcfg.level < item_sunny.itemcfg.level;
                });
                nList.RemoveAll(e =>
                {
                    return e.miteminfo.strengthen >= item_sunny.miteminfo.strengthen;
                });
            }

            for (int i = 0; i < nList.Count; i++)
            {
                // As in the decompose and evolution grids, the location is written onto copies,
                // not onto the manager's own item objects.
                nList[i] = new InvGameItem(nList[i].miteminfo);
                nList[i].location = (short)(i + 1);
            }

            // Same round-up as the evolution grid, with an 18-slot floor: 19 items give 21 slots.
            int index = nList.Count;
            index = nList.Count % 3 == 0 ? index : (index + 3 - nList.Count % 3);
            index = index >= 18 ? index : 18;


            _UI.pageTransfer.storage.Bulid_Sunny(index);
            _UI.pageTransfer.storage.Fill(nList);
            int i1 = 0;
            // Resets the equipped marker, new-item icon and red hint on filled slots and sets
            // every slot's red hint status to 2, so the transfer grid never shows a red hint from
            // here.
            foreach (InvGameItem oneitem in nList)
            {
                _UI.pageTransfer.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null)
                    {
                        var slot = e as CraftTransferStorageSlot;
                        slot.isEq.SetActive(false);
                        slot.mCommonItemSlot.icoNewAdd.gameObject.SetActive(false);
                        slot.nRedHit.gameObject.SetActive(false);
                        slot.nRedHit.status = 2;
                    }
                    else
                    {
                        var slot = e as CraftTransferStorageSlot;
                        slot.nRedHit.status = 2;
                    }
                });
                ++i1;
            }

            //获取装备列表
            var eqmlist = ManagerTemplate<ItemManager>.instance.EquipList;
            // Worn items are found by id among the copies; their slots show isEq and hide the
            // new-item icon, since this pass runs after the reset pass above.
            foreach (InvGameItem oneitem in eqmlist)
            {
                _UI.pageTransfer.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null && e.slotItem.miteminfo.id == oneitem.miteminfo.id)
                    {
                        var slot = e as CraftTransferStorageSlot;
                        slot.isEq.SetActive(true);
                        slot.mCommonItemSlot.icoNewAdd.gameObject.SetActive(false);
                    }



                });
            }

            // Scrolls the transfer grid back to its start after the rebuild.
            _UI.pageTransfer.storage.scrollviewContainer.ResetPosition();
        }
    }



    /// <summary>
    /// Builds the refresh grid. Worn and backpack type 1 lists are each sorted by subtype. Without
    /// item_sunny both lists are used, worn first; with it only backpack items are used. Every item
    /// needs canStrengthen, a non-empty rand_property_list and is_random set. item_sunny acts only
    /// as a switch: its own fields are not read, and the narrowing below uses nFirstItem.
    /// </summary>
    void OnFillRefreshStorage(InvGameItem item_sunny=null)
    {
        if (_UI != null)
        {
            var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
            // Ascending subtype order, the same result as comparing with CompareTo. List.Sort is
            // not stable, so items with equal subtypes may come out in any order.
            list.Sort((sp1, sp2) =>
            {
                int tmpint1 = sp1.itemcfg.subtype;
                int tmpint2 = sp2.itemcfg.subtype;
                if (tmpint1 < tmpint2)
                {
                    return -1;
                }
                else if (tmpint1 > tmpint2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });
            var list2 = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
            list2.Sort((sp1, sp2) =>
            {
                int tmpint1 = sp1.itemcfg.subtype;
                int tmpint2 = sp2.itemcfg.subtype;
                if (tmpint1 < tmpint2)
                {
                    return -1;
                }
                else if (tmpint1 > tmpint2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });
            List<InvGameItem> nList = new List<InvGameItem>();
            if (item_sunny == null)
            {
                nList.AddRange(list);
            }
            nList.AddRange(list2);

            nList.RemoveAll(e =>
            {
                return e.itemcfg.canStrengthen == 0;
            });
            nList.RemoveAll(e =>
            {
                return e.miteminfo.rand_property_list.Length <= 0;
            });
            nList.RemoveAll(e =>
            {
                return e.miteminfo.is_random == 0;
            });

            // When a first item is set, only items with its subtype and career stay, and the first
            // item itself is removed by id, so it cannot also be chosen as the cost item.
            if (item_sunny != null)
            {
                if (_UI.pageRefresh.nFirstItem!=null)
                {
                    nList.RemoveAll(e =>
                    {
                        return e.itemcfg.subtype != _UI.pageRefresh.nFirstItem.itemcfg.subtype
                        || e.itemcfg.career!=_UI.pageRefresh.nFirstItem.itemcfg.career
                        || e.miteminfo.id == _UI.pageRefresh.nFirstItem.miteminfo.id;
                    });
                }
               

            }
            else
            {
                // The full refill clears the choose marks on the existing slots before Bulid_Sunny
                // rebuilds them.
                _UI.pageRefresh.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null)
                    {
                        var slot = e as CraftRefreshStorageSlot;
                        slot.ChooseMark.SetActive(false);
                    }
                });
            }

            // Each item is replaced by a copy numbered 1 to n, so the manager's items keep their
            // own locations.
            for (int i = 0; i < nList.Count; i++)
            {
                nList[i] = new InvGameItem(nList[i].miteminfo);
                nList[i].location = (short)(i + 1);
            }

            // Multiple of three with an 18-slot floor, as on the transfer page.
            int index = nList.Count;
            index = nList.Count % 3 == 0 ? index : (index + 3 - nList.Count % 3);
            index = index >= 18 ? index : 18;


            _UI.pageRefresh.storage.Bulid_Sunny(index);
            _UI.pageRefresh.storage.Fill(nList);
            int i1 = 0;
            // Filled slots hide the equipped marker, new-item icon and red hint; only empty slots
            // have their red hint status set here, to 2.
            foreach (InvGameItem oneitem in nList)
            {
                _UI.pageRefresh.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null)
                    {
                        var slot = e as CraftRefreshStorageSlot;
                        slot.isEq.SetActive(false);
                        slot.mCommonItemSlot.icoNewAdd.gameObject.SetActive(false);
                        slot.nRedHit.gameObject.SetActive(false);
                    }
                    else
                    {
                        var slot = e as CraftRefreshStorageSlot;
                        slot.nRedHit.status = 2;
                    }
                });
                ++i1;
            }

            //获取装备列表
            var eqmlist = ManagerTemplate<ItemManager>.instance.EquipList;
            // Slots whose item id matches a worn item show isEq.
            foreach (InvGameItem oneitem in eqmlist)
            {
                _UI.pageRefresh.storage.slotlist.ForEach(e =>
                {

                    if (e.slotItem != null && e.slotItem.miteminfo.id == oneitem.miteminfo.id)
                    {
                        var slot = e as CraftRefreshStorageSlot;
                        slot.isEq.SetActive(true);
                    }



                });
            }

            // Scrolls the refresh grid back to its start after the rebuild.
            _UI.pageRefresh.storage.scrollviewContainer.ResetPosition();
        }
    }

    /// <summary>
    /// After a merge, the compose hint is re-evaluated first, then the page shows the result, and
    /// finally the menu is rebuilt to reflect the new item counts.
    /// </summary>
    void OnMergeDone()
    {
        if (_UI != null)
        {
            _UI.CheckPageComposeHint();
            _UI.pageCompose.ComposeDone();
            _UI.pageCompose.composeMenu.UpdateMenu();
        }
    }

    /// <summary>
    /// Re-prepares the evolution page with the flag true after an evolution; OnGradualeDone does
    /// the same.
    /// </summary>
    void OnEvolutionDone()
    {
        if (_UI != null)
        {
            _UI.pageEvolution.PreparePage(true);
        }

    }

    /// <summary>
    /// Same as OnEvolutionDone: the evolution page is re-prepared with the flag true.
    /// </summary>
    void OnGradualeDone()
    {
        if (_UI != null)
        {
            _UI.pageEvolution.PreparePage(true);
        }

    }

    /// <summary>
    /// Adds the item to the decompose selection (flag true), then rematches the chosen slots so the
    /// grid marks follow the selection.
    /// </summary>
    void OnChooseDecomposeItem(InvGameItem item)
    {
        if (_UI != null && item != null)
        {
            _UI.pageDecompose.DecomposeItemOper(item, true);
            _UI.pageDecompose.RematchChooseSlot();
        }
    }

    /// <summary>
    /// Same as choosing but with the flag false, which removes the item from the decompose
    /// selection before the rematch.
    /// </summary>
    void OnRevertDecomposeItem(InvGameItem item)
    {
        if (_UI != null && item != null)
        {
            _UI.pageDecompose.DecomposeItemOper(item, false);
            _UI.pageDecompose.RematchChooseSlot();
        }
    }

    /// <summary>
    /// A null recipe is ignored, so the second menu keeps its previous content.
    /// </summary>
    void OnChooseComposeMenuFirst(Recipe recipe)
    {
        if (_UI != null && recipe != null)
        {
            _UI.pageCompose.composeMenu.ShowSecondMenu(recipe);
        }

    }

    /// <summary>
    /// Shows the compose recipe for a non-null sub-recipe only.
    /// </summary>
    void OnChooseComposeMenuSecond(SubRecipe subRecipe)
    {
        if (_UI != null && subRecipe != null)
        {
            _UI.pageCompose.composeMenu.ShowComposeRecipe(subRecipe);
        }

    }


    /// <summary>
    /// Resolves the config into a menu recipe and a sub-recipe through CraftManager, opening the
    /// second menu before showing the recipe in it. The config and the lookup results are not
    /// null-checked here, unlike the direct menu handlers.
    /// </summary>
    void OnLocateRecipe(Config.Composecfg composecfg)
    {
        if (_UI != null)
        {
            var recipe = ManagerTemplate<CraftManager>.instance.LocateRecipe(composecfg);
            _UI.pageCompose.composeMenu.ShowSecondMenu(recipe);

            var subRecipe = ManagerTemplate<CraftManager>.instance.LocateSubRecipe(composecfg);
            _UI.pageCompose.composeMenu.ShowComposeRecipe(subRecipe);

        }
    }

    /// <summary>
    /// For choices made outside the grid, the slot is marked through UpdateAutoChooseSlot instead
    /// of a full rematch.
    /// </summary>
    void OnChooseDecomposeItemOutside(InvGameItem item)
    {
        if (_UI != null && item != null)
        {
            _UI.pageDecompose.DecomposeItemOper(item, true);
            _UI.pageDecompose.UpdateAutoChooseSlot(item, true);
        }
    }

    /// <summary>
    /// Refreshes the strengthen preview for the item id carried by the response; the response
    /// itself must be non-null.
    /// </summary>
    void OnStrengthenChanceUpdate(GoodsBuyStrengthenNumResp chance)
    {
        if (_UI != null)
        {
            _UI.pageStrengthen.UpdaatePreview(chance.id);
        }
    }

    /// <summary>
    /// PureMVC calls this on registration. The same senders, names and methods must be removed in
    /// OnRemove. EQUIPMENT_UPDATE has two listeners: OnEquipmentUpdate refills the worn strengthen
    /// grid and _OnPlayerGoodsUpdate finishes pending results. Protocol 15570 goes to
    /// TransferComResp, 15573 to RefreshTransferComResp, 15575 to _TransferComResp and 15574 to
    /// _RefreshReComResp.
    /// </summary>
    public override void OnRegister()
    {
        EventManager.instance.AddEventListener(CraftManager.instance, "CRAFT_STRENGTHEN_SUCCESS", _OnStrengthenSuccess);
        EventManager.instance.AddEventListener(CraftManager.instance, "CRAFT_STRENGTHEN_FAIL", _OnStrengthenFail);
        EventManager.instance.AddEventListener(ItemManager.instance, "COMMON_STORAGE_UPDATE", OnBackpackUpdate);
        EventManager.instance.AddEventListener(EventManager.instance, "EQUIPMENT_UPDATE", OnEquipmentUpdate);
        ProtocolManager.instance.AddProtocolListener(15570, TransferComResp);
        ProtocolManager.instance.AddProtocolListener(15573, RefreshTransferComResp);
        ProtocolManager.instance.AddProtocolListener(15575, _TransferComResp);
        ProtocolManager.instance.AddProtocolListener(15574, _RefreshReComResp);
        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnPlayerGoodsUpdate);
        EventManager.instance.AddEventListener(EventManager.instance, "EQUIPMENT_UPDATE", _OnPlayerGoodsUpdate);

    }


    /// <summary>
    /// Mirrors OnRegister entry for entry, so keep the two lists in step when adding a listener.
    /// </summary>
    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(CraftManager.instance, "CRAFT_STRENGTHEN_SUCCESS", _OnStrengthenSuccess);
        EventManager.instance.RemoveEventListener(CraftManager.instance, "CRAFT_STRENGTHEN_FAIL", _OnStrengthenFail);
        EventManager.instance.RemoveEventListener(ItemManager.instance, "COMMON_STORAGE_UPDATE", OnBackpackUpdate);
        EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIPMENT_UPDATE", OnEquipmentUpdate);
        ProtocolManager.instance.RemoveProtocolListener(15570, TransferComResp);
        ProtocolManager.instance.RemoveProtocolListener(15573, RefreshTransferComResp);
        ProtocolManager.instance.RemoveProtocolListener(15575, _TransferComResp);
        ProtocolManager.instance.RemoveProtocolListener(15574, _RefreshReComResp);
        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnPlayerGoodsUpdate);
        EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIPMENT_UPDATE", _OnPlayerGoodsUpdate);

    }

    /// <summary>
    /// Set when a transfer response reports status 1. _OnPlayerGoodsUpdate clears it once the
    /// transfer page is active and a next item is present.
    /// </summary>
    bool isClock_4 = false;
    /// <summary>
    /// args[1] must exist and hold an EquipStrengthenExtendResp. Responses are ignored while the
    /// transfer page is hidden. Status 1 defers completion to the next goods update, 0 shows
    /// failure at once, and other values do neither. The currency display updates for any valid
    /// response.
    /// </summary>
    void TransferComResp(params object[] args)
    {
        var result = args[1] as EquipStrengthenExtendResp;

        if (result != null && _UI != null&&_UI.pageTransfer.gameObject.activeInHierarchy)
        {
            if (result.status == 1)
            {
                isClock_4 = true;

            }
            else if (result.status == 0)
            {
                _UI.pageTransfer.TransferFail();
            }
            _UI.pageTransfer.UpdateCurrrey();

        }

    }
    /// <summary>
    /// Set by _TransferComResp for any EquipAttrExtendResp received while the refresh page is
    /// active, with no status check; it asks the next goods update to redraw the refresh
    /// properties.
    /// </summary>
    bool isClock_2 = false;
    void _TransferComResp(params object[] args)
    {
        var result = args[1] as EquipAttrExtendResp;
       
        if (result != null && _UI != null&& _UI.pageRefresh.gameObject.activeInHierarchy)
        {
            isClock_2 = true;
        }
    }
    /// <summary>
    /// isClock_3 comes from _RefreshReComResp and isClock from OnRefreshComplete; either one leads
    /// _OnPlayerGoodsUpdate into the refresh reset branch.
    /// </summary>
    bool isClock_3 = false;
    bool isClock = false;
    /// <summary>
    /// Handles at most one pending result per call, in fixed priority: the refresh reset (isClock
    /// or isClock_3), then the property redraw (isClock_2), then transfer completion (isClock_4). A
    /// flag is cleared only when its branch's precondition holds; otherwise it stays for a later
    /// update. While isClock or isClock_3 is set without a first item, the later branches are not
    /// reached.
    /// </summary>
    void _OnPlayerGoodsUpdate(params object[] args)
    {
        if (_UI != null)
        {
            if (isClock||isClock_3)
            {
                if (_UI.pageRefresh.nFirstItem!=null)
                {
                    if (isClock)
                    {
                        isClock = false;
                    }
                    if (isClock_3)
                    {
                        isClock_3 = false;
                    }
                    // Items are fetched fresh from the manager and matched by id because the
                    // page's stored item predates the server change. first is null if the item is
                    // gone or can no longer be strengthened, and it is passed on as is.
                    var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
                    var list2 = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
                    List<InvGameItem> nList = new List<InvGameItem>();

                    nList.AddRange(list);
                    nList.AddRange(list2);

                    nList.RemoveAll(e =>
                    {
                        return e.itemcfg.canStrengthen == 0;
                    });
                    var first = nList.Find(e =>
                    {
                        return e.miteminfo.id == _UI.pageRefresh.nFirstItem.miteminfo.id;
                    });
                   
                    // Both selections are cleared and the cost slot reset before the first item is
                    // previewed again with the flag true; the click mask is released last.
                    _UI.pageRefresh.nFirstItem = null;
                    _UI.pageRefresh.nCostItem = null;
                    _UI.pageRefresh.RestSlot_CDEC(2);
                    _UI.pageRefresh.UpdatePreview(first,true);
                    _UI.pageRefresh.RestClickMask();
                }
            }
            else if (isClock_2)
            {
                // Needs both the first and cost items; if either is missing, isClock_2 stays set
                // and the redraw waits for a later update.
                if (_UI.pageRefresh.nFirstItem!=null && _UI.pageRefresh.nCostItem != null)
                {
                  
                    isClock_2 = false;
                    //计算后属性
                    var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
                    var list2 = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
                    List<InvGameItem> nList = new List<InvGameItem>();

                    nList.AddRange(list);
                    nList.AddRange(list2);

                    nList.RemoveAll(e =>
                    {
                        return e.itemcfg.canStrengthen == 0;
                    });
                    var first = nList.Find(e =>
                    {
                        return e.miteminfo.id == _UI.pageRefresh.nFirstItem.miteminfo.id;
                    });
                    var cost = nList.Find(e =>
                    {
                        return e.miteminfo.id == _UI.pageRefresh.nCostItem.miteminfo.id;
                    });
                    if (first != null && cost != null)
                    {
                        _UI.pageRefresh.nFirstPropertyView.SetInfo(first, 1);
                        _UI.pageRefresh.nFirstPropertyView.UpdateSec_cdec(false);
                        _UI.pageRefresh.nCostPropertyView.SetInfo(cost,2);
                        // The cost view uses the higher-level of the two items, and the first item
                        // on a tie. For example, levels 50 and 60 give the cost item, while 50 and
                        // 50 give the first. isCan takes whatever SetInfo returns.
                        InvGameItem tmp = first.itemcfg.level< cost.itemcfg.level? cost: first;
                        _UI.pageRefresh.isCan = _UI.pageRefresh.nCostView.SetInfo(1, tmp);
                    }

                }

            }
            else if (isClock_4)
            {
                // Finds the result item by nextItem's id before nextItem is cleared; the Find
                // lambda reads nextItem while it runs, so the lookup must come first. The page is
                // then reset, and the complete view and effect are shown for the found item, which
                // may be null.
                if (_UI.pageTransfer.gameObject.activeInHierarchy && _UI.pageTransfer.nextItem != null)
                {
                    isClock_4 = false;


                    var list = new List<InvGameItem>(ManagerTemplate<ItemManager>.instance.EquipList);
                    var list2 = ManagerTemplate<ItemManager>.instance.GetItemlistByType(1);
                    List<InvGameItem> nList = new List<InvGameItem>();

                    nList.AddRange(list);
                    nList.AddRange(list2);

                  
                    nList.RemoveAll(e =>
                    {
                        
                        return e.itemcfg.canStrengthen == 0;
                    });
                  
                    var first = nList.Find(e =>
                    {
                        return e.miteminfo.id == _UI.pageTransfer.nextItem.miteminfo.id;
                    });

                    _UI.pageTransfer.baseItem = null;
                    _UI.pageTransfer.nextItem = null;
                    _UI.pageTransfer.ResetPreview();
                    _UI.pageTransfer.costslot.ResetSlotStyle();
                    _UI.pageTransfer.previewslot.ResetSlotStyle();
                    _UI.pageTransfer.TransferComplete(first);
                    _UI.pageTransfer.nTransferCompleteView.SetInfo(first);
                   
                    _UI.pageTransfer.effectSecond.ExcecuteEffect();
                    _UI.pageTransfer.ChangeAfter();
                }
            }
        }
    }

    /// <summary>
    /// _equipResp keeps the latest EquipReplaceResp, null included, whether or not the page was
    /// active; isRespClock records that it arrived while the refresh page was shown.
    /// OnRefreshComplete needs both.
    /// </summary>
    EquipReplaceResp _equipResp = null;
    bool isRespClock = false;
    /// <summary>
    /// Only flags the refresh reset; the actual reset happens on the next goods update, once a
    /// first item is present.
    /// </summary>
    void _RefreshReComResp(params object[] args)
    {
        var result = args[1] as EquipReplaceRenewResp;
      
        if (result != null && _UI != null&& _UI.pageRefresh.gameObject.activeInHierarchy)
        {
            
                isClock_3 = true;

        }

    }

    /// <summary>
    /// Runs on the CRAFT_REFRESH_COMPLETE notification only after a valid response and with the
    /// page active. It clears isRespClock so a repeat notification does nothing, sets isClock,
    /// shows the complete view, then calls _OnPlayerGoodsUpdate directly with an empty argument
    /// array to reset the page at once. _equipResp itself is kept.
    /// </summary>
    void OnRefreshComplete()
    {
        if (_equipResp != null && isRespClock == true)
        {
            if (_UI != null && _UI.pageRefresh.gameObject.activeInHierarchy)
            {
                isRespClock = false;
                isClock = true;

                _UI.pageRefresh.nCompleteView.gameObject.SetActive(true);
                _UI.pageRefresh.nCompleteView.SetInfo(_equipResp);
                _OnPlayerGoodsUpdate();
            }
        }

    }
    /// <summary>
    /// Pending debounce timer for backpack updates; non-null means a DelayBack is already
    /// scheduled.
    /// </summary>
    DelayRun delayRun;


    /// <summary>
    /// The response is stored before the checks, so _equipResp is replaced even while the page is
    /// hidden. Only a valid response on the active page starts the cost view's circle animation and
    /// arms isRespClock.
    /// </summary>
    void RefreshTransferComResp(params object[] args)
    {
        var result = args[1] as EquipReplaceResp;
        _equipResp = result;
        if (result != null && _UI != null&& _UI.pageRefresh.gameObject.activeInHierarchy)
        {
            _UI.pageRefresh.nCostPropertyView.StartCircle(result);
            isRespClock = true;
        }

    }



    /// <summary>
    /// Debounces COMMON_STORAGE_UPDATE: while a DelayRun built with 0.5f is pending, further
    /// updates return early, so a burst of updates ends in a single DelayBack. The timer only runs
    /// once it is added as a tick object.
    /// </summary>
    void OnBackpackUpdate(params object[] args)
    {
        if (delayRun != null) return;

        delayRun = new DelayRun(0.5f, delegate (DelayRun obj)
        {
            // The tick object is removed and delayRun cleared before the refresh, so an update
            // raised during DelayBack can schedule a new pass.
            ZALMERIOBaseEngine.RemoveTickObject(obj);
            delayRun = null;

            DelayBack();
        }, false);

        ZALMERIOBaseEngine.AddTickObject(delayRun);
    }

    /// <summary>
    /// Refills only the pages active in the hierarchy. The strengthen grid is refilled only when
    /// the role-equipment toggle is off, because the worn view is refilled by OnEquipmentUpdate.
    /// Compose only rebuilds its menu, and the refresh page is not refilled here.
    /// </summary>
    void DelayBack()
    {

        if (_UI != null)
        {
            if (_UI.pageStrengthen.gameObject.activeInHierarchy && _UI.pageStrengthen.togRoleEquip.value == false)
            {
                OnFillStrengthenStorageBackpackEquip();
            }
            if (_UI.pageDecompose.gameObject.activeInHierarchy)
            {
                OnFillDecomposeStorage();
            }

            if (_UI.pageEvolution.gameObject.activeInHierarchy)
            {
                OnFillEvolutionStorage();
            }

            if (_UI.pageCompose.gameObject.activeInHierarchy)
            {
                _UI.pageCompose.composeMenu.UpdateMenu();
            }

            if (_UI.pageTransfer.gameObject.activeInHierarchy)
            {
                OnFillTransferStorage();
            }
        }
    }

    /// <summary>
    /// Refills the worn-equipment strengthen grid on every equipment update, even when the
    /// strengthen page is hidden or shows the backpack.
    /// </summary>
    void OnEquipmentUpdate(params object[] args)
    {
        if (_UI != null)
        {
            {
                OnFillStrengthenStorageWareEquip();
            }
        }
    }

    /// <summary>
    /// args[0] must be a GoodsStrengthenEquipResp, since its id is read without a null check.
    /// Success plays the animation, refreshes the preview for that id and shows tip 215.
    /// </summary>
    void _OnStrengthenSuccess(params object[] args)
    {
        if (_UI != null)
        {
            var result = args[0] as GoodsStrengthenEquipResp;
            _UI.pageStrengthen.PlayStrengthenSuccessAni();
            _UI.pageStrengthen.UpdaatePreview(result.id);
            TipsManager.ShowTip(215);
        }
    }

    /// <summary>
    /// Failure only refreshes the preview for the response's id, with no animation or tip.
    /// </summary>
    void _OnStrengthenFail(params object[] args)
    {
        if (_UI != null)
        {
            var result = args[0] as GoodsStrengthenEquipResp;
            var item = args[0] as InvGameItem;
            _UI.pageStrengthen.UpdaatePreview(result.id);
        }
    }

}
