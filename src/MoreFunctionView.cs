/*
 * Builds the more-functions panel from the UI manager's function groups at location 9, with one
 * container per group cloned from a template under a table. Each refresh reuses the containers
 * already made and rebuilds them with the current groups. After the first refresh it also updates
 * every container and resets the scroll view. Then each container applies its own hide rule, and
 * all function hints are recomputed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoreFunctionView : Panel
{
    public UITable table;
    public GameObject FuncConTemplate;
    public UIButton btnClose;
    public UIScrollView DragPanel;

    private bool isBuild = false;
    private List<FunctionContainer> functionconList = new List<FunctionContainer>();


    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;

    }
    public override void _RefreshPanel()
    {
        List<FunctionGroup> list = ManagerTemplate<UIManager>.instance.FunctionGroupList.FindAll(e => e.location == 9);
        if (!isBuild)
        {
            BuildFunctionGroup(list);
            isBuild = true;
        }
        else
        {
            BuildFunctionGroup(list);

            UpdateFunctionGroup(list);
        }

        foreach (FunctionContainer con in functionconList)
        {
            con.CheckSpecialHideFunction();
        }

        ManagerTemplate<UIManager>.instance.UpdateAllFunctionHint();
    }

    void Mico()
    {

    }

    //一开始初始化面板时
    private void BuildFunctionGroup(List<FunctionGroup> fglist)
    {
        // Each container gets this panel's prefab path, which is the same path the close button
        // uses.
        CloseParam closeparam = new CloseParam();
        closeparam.name = "UI/Prefab/MainPanel/MoreFunctionPanel";

        for (int i = 0; i < fglist.Count; i++)
        {
            // A container is created only when the list holds fewer containers than there are
            // groups, so containers beyond the current group count are left as they are.
            if (functionconList.Count <= i)
            {
                GameObject go = NGUITools.AddChild(table.gameObject, FuncConTemplate);
                FunctionContainer fcontainer = go.GetComponent<FunctionContainer>();
                functionconList.Add(fcontainer);
            }
            functionconList[i].NewBuild(fglist[i], closeparam);
        }
        table.Reposition();
    }
    //运行中，更新参数
    private void UpdateFunctionGroup(List<FunctionGroup> fglist)
    {
        foreach (FunctionContainer con in functionconList)
            con.UpdateContainer();

        DragPanel.ResetPosition();
    }

    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/MainPanel/MoreFunctionPanel");
    }

    protected override void _Dispose()
    {
        ManagerTemplate<UIManager>.instance.UpdateAllFunctionHint();
    }
}
