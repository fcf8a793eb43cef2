/*
 * Builds the function buttons for the FunctionGroup whose location equals functonID and binds
 * red-point hints to them. functonID 9 uses the FunctionGroupView prefab path with no suffix and
 * its own shine and red-point keys; any other id uses the path ending in "1". Views are cloned
 * from the hidden template on demand and reused on later refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FunctionGroupPanel : Panel
{
    public int functonID;
    public UIGrid table;
    public GameObject FuncConTemplate;
    private List<FunctionButtonView> functionconList = new List<FunctionButtonView>();
    public UIButton btnClose;
    public UIScrollView DragPanel;

    protected override void _Init()
    {
        // The template stays hidden so only its clones are shown.
        FuncConTemplate.gameObject.SetActive(false);


        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;

        ShowAllShine();
    }

    public override void _RefreshPanel()
    {
        // Only the first matching group is used, so at least one group must have this location.
        List<FunctionGroup> list = ManagerTemplate<UIManager>.instance.FunctionGroupList.FindAll((e) => { return e.location == functonID; });
        BuildFunctionGroup(list[0].functionlist);
    }

    private void BuildFunctionGroup(List<Config.FuncCfg> fglist)
    {
        CloseParam close = new CloseParam();
        // The suffix must match the one in OnClickbtnClose, so the close param given to each
        // button names this panel.
        string index = (this.functonID == 9) ? string.Empty : "1";
        close.name = "UI/Prefab/MainPanel/FunctionGroupView" + index;
        for (int i = 0; i < fglist.Count; i++)
        {
            // A view is cloned only when the pool is shorter than the list; existing views are
            // refilled with new data.
            if (functionconList.Count <= i)
            {
                GameObject go = NGUITools.AddChild(table.gameObject, FuncConTemplate);
                var funview = go.GetComponent<FunctionButtonView>();
                functionconList.Add(funview);
            }

            functionconList[i].SetData(fglist[i], close);
            functionconList[i].gameObject.SetActive(true);
        }
        if (this.functonID != 9)
        {
            // Keys are bound to fixed positions, so this branch needs at least two buttons and the
            // other branch at least four.
            ManagerTemplate<RedPointManager>.instance.bindView("MB_JJC", this.functionconList[0].btnGoto.hint);
            ManagerTemplate<RedPointManager>.instance.bindView("MB_RICHANG", this.functionconList[1].btnGoto.hint);
        }
        else
        {
            ManagerTemplate<RedPointManager>.instance.bindView("MB_ShenMiShop", this.functionconList[1].btnGoto.hint);
            ManagerTemplate<RedPointManager>.instance.bindView("FunctionUnit" + 6, this.functionconList[3].btnGoto.hint);
            ManagerTemplate<RedPointManager>.instance.bindView("FunctionUnit" + 22, this.functionconList[0].btnGoto.hint);
        }
        table.Reposition();

    }

    void OnClickbtnClose(GameObject go)
    {
        string index = (this.functonID == 9) ? string.Empty : "1";
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/MainPanel/FunctionGroupView" + index);
    }

    void ShowAllShine()
    {
        if (functonID != 9)
        {
            ManagerTemplate<ArenaManager>.instance.UpdateShineForJJC();
            ManagerTemplate<DungeonManager>.instance.UpdateShineFor_RiChang();
        }
        else
        {
            ManagerTemplate<MallManager>.instance.UpdateShineForShop();
        }
        
    }

    public override void _FunPanel(string funType)
    {
        // funType is ignored; any call re-runs the shine update.
        this.ShowAllShine();
    }
}
