/*
 * Lays out a grid of FunctionUnit buttons for one FunctionGroup, whose FuncCfg entries are sorted
 * in place by defaultOrder. Build creates every unit the first time a group is given, registers
 * each in UIManager's shared lists and with a red-point node, and sizes the background. NewBuild
 * works incrementally, keyed by config id, and shows only the units whose openIndex PlayerManager
 * reports open. UpdateContainer rebinds the existing units by index. CheckAllFunction and
 * CheckSpecialHideFunction set visibility from owned-panel status and special-hide rules, then
 * reposition the grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FunctionContainer : MonoBehaviour
{
    public enum Location
    {
        None = 0,
        BottomLeft1 = 1,
        BottomLeft2 = 8,
        TopRight1 = 2,
        TopRight2 = 3,
        TopRight3 = 4,
        TopLeft1 = 5,
        BottomRight = 6,
        MorePanel = 7,
        LastNotUse = 8
    }

    public FunctionContainer.Location location;

    public UIGrid grid;

    public GameObject functionTemplate;

    public UILabel txtFunctionTitle;

    public UISprite spFunctionTitle;

    public UISprite background;

    public List<FunctionUnit> FunctionUnitList
    {
        get
        {
            return this.functionlist;
        }
    }

    /// <summary>
    /// Set only by NewBuild and passed to units by Build and UpdateContainer; null until NewBuild
    /// runs.
    /// </summary>
    private CloseParam _closeParam;

    private FunctionGroup myfunctiongroup;

    /// <summary>
    /// Units in creation order. UpdateContainer indexes it in parallel with the group's list, so it
    /// must hold at least as many units as that list has entries.
    /// </summary>
    private List<FunctionUnit> functionlist = new List<FunctionUnit>();

    /// <summary>
    /// Config id to unit, used only by NewBuild so repeated calls reuse units instead of
    /// duplicating them.
    /// </summary>
    private Dictionary<int, FunctionUnit> mFunctionMap = new Dictionary<int, FunctionUnit>();

    public List<RedPointNode> Build(FunctionGroup fg)
    {
        List<RedPointNode> list = new List<RedPointNode>();
        // Passing the group already held does nothing and returns an empty list.
        if (this.myfunctiongroup != fg)
        {
            this.myfunctiongroup = fg;
            if (this.myfunctiongroup != null)
            {
                if (this.myfunctiongroup.functionlist.Count > 0)
                {
                    // The sort reorders the group's own list, which every other holder of that
                    // group also sees.
                    this.myfunctiongroup.functionlist.Sort(new FunctionContainer.SortFunction());
                    for (int i = 0; i < this.myfunctiongroup.functionlist.Count; i++)
                    {
                        GameObject unitObject = NGUITools.AddChild(this.grid.gameObject, this.functionTemplate);
                        FunctionUnit unit = unitObject.GetComponent<FunctionUnit>();
                        this.functionlist.Add(unit);
                        ManagerTemplate<UIManager>.instance.funcUnitDataList.Add(unit.FUData);
                        ManagerTemplate<UIManager>.instance.functionUnitList_all.Add(unit);
                        unit.UpdateUnit(this.myfunctiongroup.functionlist[i], this._closeParam);
                        list.Add(this.registerRedPoint(unit));
                    }
                    this.grid.Reposition();
                }
                if (this.txtFunctionTitle != null)
                {
                    this.txtFunctionTitle.text = "[b]" + this.myfunctiongroup.ficfg.typeDesc;
                }
                if (this.spFunctionTitle != null)
                {
                    this.spFunctionTitle.spriteName = this.myfunctiongroup.ficfg.typeDesc;
                    this.spFunctionTitle.MakePixelPerfect();
                }
                if (this.background != null)
                {
                    // For example, 7 units with maxPerLine 4 give 2 rows and a height of 300,
                    // while 3 units give 1 row and 200 - 20 = 180.
                    int rows = Mathf.CeilToInt(this.myfunctiongroup.functionlist.Count / (float)this.grid.maxPerLine);
                    this.background.height = 100 * (rows + 1);
                    if (rows == 1)
                    {
                        this.background.height -= 20;
                    }
                }
            }
        }
        return list;
    }

    public void NewBuild(FunctionGroup fg, CloseParam closeParam = null)
    {
        this._closeParam = closeParam;
        this.myfunctiongroup = fg;
        fg.functionlist.Sort(new FunctionContainer.SortFunction());

        int openCount = 0;

        for (int i = 0; i < fg.functionlist.Count; i++)
        {
            Config.FuncCfg fid = fg.functionlist[i];
            // Units already created for this id are reused, and only their visibility is updated.
            if (!this.mFunctionMap.ContainsKey(fid.id))
            {
                GameObject unitObject = NGUITools.AddChild(this.grid.gameObject, this.functionTemplate);
                FunctionUnit unit = unitObject.GetComponent<FunctionUnit>();
                this.functionlist.Add(unit);
                ManagerTemplate<UIManager>.instance.funcUnitDataList.Add(unit.FUData);
                ManagerTemplate<UIManager>.instance.functionUnitList_all.Add(unit);
                unit.UpdateUnit(fid, closeParam);
                this.registerRedPoint(unit);
                this.mFunctionMap[fid.id] = unit;
            }
            if (ManagerTemplate<PlayerManager>.instance.isOpenUI(this.mFunctionMap[fid.id].fcfg.openIndex))
            {
                this.mFunctionMap[fid.id].gameObject.SetActive(true);
                openCount++;
            }
            else
            {
                this.mFunctionMap[fid.id].gameObject.SetActive(false);
            }
            // Layout, title and background are refreshed inside the loop, so the state after the
            // last entry is the one that counts.
            this.grid.Reposition();
            if (this.txtFunctionTitle != null)
            {
                this.txtFunctionTitle.text = "[b]" + this.myfunctiongroup.ficfg.typeDesc;
            }
            if (this.spFunctionTitle != null)
            {
                this.spFunctionTitle.spriteName = this.myfunctiongroup.ficfg.typeDesc;
                this.spFunctionTitle.MakePixelPerfect();
            }
            if (this.background != null)
            {
                // Only open units are counted; for example, 5 open with maxPerLine 4 give 2 rows
                // and a height of 300.
                int rows = Mathf.CeilToInt(openCount / (float)this.grid.maxPerLine);
                this.background.height = 100 * (rows + 1);
                if (rows == 1)
                {
                    this.background.height -= 20;
                }
            }
        }
    }

    private RedPointNode registerRedPoint(FunctionUnit fu)
    {
        Config.FuncCfg fcfg = fu.fcfg;
        RedPointNode redPointNode = ManagerTemplate<RedPointManager>.instance.registerFuncNode(fcfg, fu.btnFunction.hint);
        // The node is still registered but starts inactive when UIManager reports that the
        // function does not exist.
        if (!ManagerTemplate<UIManager>.instance.IsFunctionExist(fcfg))
        {
            redPointNode.active = false;
        }
        return redPointNode;
    }

    public void UpdateContainer(FunctionGroup fg)
    {
        if (this.myfunctiongroup != fg)
        {
            this.myfunctiongroup = fg;
            if (this.myfunctiongroup != null && this.myfunctiongroup.functionlist.Count > 0)
            {
                for (int i = 0; i < this.myfunctiongroup.functionlist.Count; i++)
                {
                    // The group's entries are matched to units by position.
                    this.functionlist[i].UpdateUnit(this.myfunctiongroup.functionlist[i], this._closeParam);
                }
                this.grid.Reposition();
            }
        }
    }

    /// <summary>
    /// Rebinds the current group without changing it, for refreshing after the data changes.
    /// </summary>
    public void UpdateContainer()
    {
        if (this.myfunctiongroup != null && this.myfunctiongroup.functionlist.Count > 0)
        {
            for (int i = 0; i < this.myfunctiongroup.functionlist.Count; i++)
            {
                this.functionlist[i].UpdateUnit(this.myfunctiongroup.functionlist[i], this._closeParam);
            }
            this.grid.Reposition();
        }
    }

    public void CheckAllFunction()
    {
        foreach (FunctionUnit current in this.functionlist)
        { 
            List<NetProtocol.PanelId> ownPanelList = ManagerTemplate<PlayerManager>.instance.OwnPanelList;
            // openIndex 0 is always shown. Otherwise the owned-panel entry decides: status 1
            // shows, 2 hides, any other status leaves visibility unchanged, and no entry hides.
            if (current.fcfg.openIndex != 0)
            {
                int panelIndex = ownPanelList.FindIndex((NetProtocol.PanelId e) => { return e.id == current.fcfg.openIndex; });
                if (-1 != panelIndex)
                {
                    NetProtocol.PanelId panelId = ownPanelList[panelIndex];
                    if (panelId.status == 1)
                    {
                        this.setNodeActive(current, true);
                    }
                    else
                    {
                        NetProtocol.PanelId panelId2 = ownPanelList[panelIndex];
                        if (panelId2.status == 2)
                        {
                            this.setNodeActive(current, false);
                        }
                    }
                }
                else
                {
                    this.setNodeActive(current, false);
                }
            }
            else
            {
                this.setNodeActive(current, true);
            }
            // The special-hide rule runs last, so it overrides a show from above.
            if (current.fcfg.willHideInSpecial == 1 && ManagerTemplate<UIManager>.instance.NeedHideInSpecial(current.fcfg.openIndex))
            {
                this.setNodeActive(current, false);
            }
        }
        this.grid.Reposition();
        // Hints are refreshed after visibility is settled.
        this.CheckHint();
    }

    public void CheckSpecialHideFunction()
    {
        foreach (FunctionUnit current in this.functionlist)
        {
            if (current.fcfg.willHideInSpecial == 1 && ManagerTemplate<UIManager>.instance.NeedHideInSpecial(current.fcfg.openIndex))
            {
                this.setNodeActive(current, false);
            }
        }
        this.grid.Reposition();
    }

    private void setNodeActive(FunctionUnit fu, bool value)
    {
        fu.gameObject.SetActive(value);
        if (fu.fcfg != null && ManagerTemplate<RedPointManager>.instance.rootNode != null)
        {
            RedPointNode node = ManagerTemplate<RedPointManager>.instance.rootNode.getNode("FunctionUnit" + fu.fcfg.openIndex);
            if (node != null)
            {
            }
        }
    }

    public void CheckHint()
    {
        foreach (FunctionUnit current in this.functionlist)
        {
            current.CheckHint();
        }
    }

    private class SortFunction : System.Collections.Generic.IComparer<Config.FuncCfg>
    {
        public int Compare(Config.FuncCfg func1, Config.FuncCfg func2)
        {
            // Sorts ascending by defaultOrder; List.Sort is not stable, so entries with equal
            // values may come out in any order.
            return func1.defaultOrder.CompareTo(func2.defaultOrder);
        }
    }
}
