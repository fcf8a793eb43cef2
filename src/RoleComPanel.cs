/*
 * Builds a tabbed role panel from two parallel arrays. The button name at index i gets a clone
 * view that loads the prefab path at the same index, so the arrays must stay aligned. Tab clicks
 * and refreshes decide whether the shared role model is shown. _FunPanel opens a tab by index and
 * hides tabs whose feature is not open, and tab 5 carries the ROLE_RARE_WEAR red point.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Config;
using PrireLin.Managers;

public class RoleComPanel : Panel
{

    public GameObject btnTmplet;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public GameObject cloneTmplet;
    public ClonePrefab nRoleViewClone;
    public ClonePrefab nWareHoseClone;
    public ClonePrefab nQuickShopClone;
    string[] btnNameList = { "角色", "强化套装", "投保", "宝石", "背包", "神甲", "时装" };
    string[] btnViewPathList = { "UI/Prefab/Role/RolePropertyView", "UI/Prefab/Role/StrengthSuitView", "UI/Prefab/Role/InsurancePanel",
                                 "UI/Prefab/BackPack/StonePanel", "UI/Prefab/BackPack/BackPackClonePanel", "UI/Prefab/BackPack/RareWearView",
                                 "UI/Prefab/BackPack/FashionPanel"
                               };
    List<UIButton> btnList = new List<UIButton>();
    List<GameObject> viewList = new List<GameObject>();



    /// <summary>
    /// Tabs whose label matches entry 5 or 6 hide the role model, and the others show it. A null
    /// sender, as from _RefreshPanel, uses isNeedHideRole and then resets it, so the hide applies
    /// to one refresh only.
    /// </summary>
    void RestClone(GameObject go)
    {
        int index = btnList.FindIndex(btn => btn.gameObject == go);
        if (index != -1)
        {
            if (btnList[index].mLabel.text == btnNameList[5] || btnList[index].mLabel.text == btnNameList[6])
            {
                nRoleViewClone.SetActive(false);
            }
            else
            {
                nRoleViewClone.SetActive(true);
            }
        }
        else
        {
            nRoleViewClone.SetActive(!ManagerTemplate<CrossServiceBattleManager>.instance.isNeedHideRole);
            ManagerTemplate<CrossServiceBattleManager>.instance.isNeedHideRole = false;
        }
       
        // The warehouse and quick-shop clones are hidden on every tab click and refresh.
        nWareHoseClone.SetActive(false);
        nQuickShopClone.SetActive(false);

    }

    public override void _RefreshPanel()
    {
        RestClone(null);
    }

    protected override void _FirstInit()
    {
        for (int i = 0; i < btnNameList.Length; i++)
        {
            GameObject btn = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
            btn.GetComponent<UIButton>().SetButtonLabel(btnNameList[i]);
            btnList.Add(btn.GetComponent<UIButton>());


            GameObject view = NGUITools.AddChild(viewCon, cloneTmplet);
            view.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
            // UIToggledObjects activates the view when its button's toggle is on, which ties each
            // tab to its own view.
            btn.GetComponent<UIToggledObjects>().activate.Add(view);


            viewList.Add(view);
        }
        // The templates are hidden after cloning so they do not show as extra tabs or views.
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);
        btnGrid.Reposition();

        //添加事件
        btnList.ForEach(e =>
        {
            Pool.GetComponent<UIEventListener>(e.gameObject).onClick = RestClone;
        });

        nRoleViewClone.SetActive(true);

        // Index 5 is hard-wired here, so reordering btnNameList moves the red point to another
        // tab.
        ManagerTemplate<RedPointManager>.instance.bindView("ROLE_RARE_WEAR",btnList[5].hint);//绑定神级装备红点

    }

    void HideStone(bool isHold)
    {
        // Passing true makes the tab visible. The count check avoids indexing before _FirstInit
        // has filled btnList.
        if(btnList.Count >= 4)
        {
            btnList[3].gameObject.SetActive(isHold);
        }
    }


    void HideRareWear(bool isHold)
    {
        if (btnList.Count >= 6)
        {
            btnList[5].gameObject.SetActive(isHold);
        }
    }

    void HideFashion(bool isHold)
    {
        if (btnList.Count >= 7)
        {
            btnList[6].gameObject.SetActive(isHold);
        }
    }

    public override void _FunPanel(string funType)
    {
        // funType must be numeric, because Int32.Parse throws otherwise. An index below the tab
        // count selects that tab, and index 5 also hides the role model. Index 22 opens tab 2 and
        // forwards "2" to its insurance view.
        int index = Int32.Parse(funType);
        if (index < btnList.Count)
        {
            btnList[index].GetComponent<UIToggle>().value = true;
            if (index == 0)
            {
            }
            else if (index == 5)
            {
                nRoleViewClone.SetActive(false);
            }
        }
        else if (index == 22)
        {
            btnList[2].GetComponent<UIToggle>().value = true;
            viewList[2].SetActive(true);
            InsureanceView instance = (InsureanceView)viewList[2].GetComponent<ClonePrefab>().instance;
            instance._FunPanel("2");
        }
        // Tab visibility is reapplied from the feature-open flags on every call, and then the grid
        // is laid out again.
        HideStone(ManagerTemplate<PlayerManager>.instance.isOpenUI(66) && ManagerTemplate<PlayerManager>.instance.nGemstoneInfoResp != null);
        HideRareWear(ManagerTemplate<PlayerManager>.instance.isOpenUI(75));
        HideFashion(ManagerTemplate<PlayerManager>.instance.isOpenUI(86));
        btnGrid.Reposition();

    }

}
