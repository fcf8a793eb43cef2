using System.Collections.Generic;
using Config;
using PrireLin.Managers;

/// <summary>
/// Keeps the tree of red points: under the root one node per function button
/// ("FunctionUnit" + its open index), under those the nodes of the panels' own buttons. Managers set
/// a node's count by its id; views bind their hint to a node and follow its status.
/// </summary>
public class RedPointManager : ManagerTemplate<RedPointManager>
{
    public delegate bool RedPointNodeConditionCheck();

    public enum RedPointType
    {
        FunctionUnit,
    }

    /// <summary>
    /// Function ids (FunctionHider.FunctionModule) whose nodes are named here.
    /// </summary>
    public enum FunctionIDType : byte
    {
        WING = (byte)FunctionHider.FunctionModule.FM_MODULE_WING,
    }

    public const string DAILY_TASK = RedPointConstant.DAILY_TASK;

    public RedPointNode rootNode;

    protected override void OnInit()
    {
        rootNode = new RedPointNode();
        rootNode.id = RedPointConstant.ROOT;
    }

    /// <summary>
    /// The node with this id; a new one under the root when there is none yet.
    /// </summary>
    private RedPointNode getOrCreateNode(string id)
    {
        if (rootNode == null)
        {
            OnInit();
        }
        RedPointNode node = rootNode.getNode(id);
        if (node == null)
        {
            node = new RedPointNode();
            node.id = id;
            rootNode.addChildNode(node);
        }
        return node;
    }

    /// <summary>
    /// Puts the node under the parent node (made when missing) and binds the view to it.
    /// </summary>
    public RedPointNode registerRedPoint(string id, IRedPointView view, string parentId)
    {
        RedPointNode parent = getOrCreateNode(parentId);
        RedPointNode node = getOrCreateNode(id);
        if (node.parent != parent)
        {
            if (node.parent != null)
            {
                node.parent.removeChildById(id);
            }
            parent.addChildNode(node);
        }
        if (view != null)
        {
            node.AddRedPoint(view);
        }
        node.update();
        return node;
    }

    /// <summary>
    /// The node of a function button, under the root.
    /// </summary>
    public RedPointNode registerFuncNode(FuncCfg fcfg, IRedPointView view)
    {
        return registerRedPoint(RedPointConstant.FunctionUnit + fcfg.openIndex, view, RedPointConstant.ROOT);
    }

    public RedPointNode bindView(string id, IRedPointView view)
    {
        RedPointNode node = getOrCreateNode(id);
        if (view != null)
        {
            node.AddRedPoint(view);
        }
        node.update();
        return node;
    }

    /// <summary>
    /// Sets the count of a node; a count above 0 shows it (and its parents).
    /// </summary>
    public RedPointNode updateRedPoint(string id, int num)
    {
        RedPointNode node = getOrCreateNode(id);
        node.updateNum(num);
        return node;
    }

    /// <summary>
    /// Sets the count of a function button's node; a missing node is made only when asked.
    /// </summary>
    public RedPointNode updateFuncUnitNode(int funcId, int num, bool isCreate = false)
    {
        string id = RedPointConstant.FunctionUnit + funcId;
        RedPointNode node = rootNode == null ? null : rootNode.getNode(id);
        if (node == null)
        {
            if (!isCreate)
            {
                return null;
            }
            node = getOrCreateNode(id);
        }
        node.updateNum(num);
        return node;
    }
}
