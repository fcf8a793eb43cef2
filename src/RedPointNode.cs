/*
 * Forms a tree of hint nodes, keyed by id, where each node holds its bound IRedPointView objects
 * and a show or hide status. A leaf gets its status from updateNum. A node with children is shown
 * when any child is shown. Every update recomputes the node, pushes the result to its views, and
 * then climbs through the parents to the root. An inactive node always reads as hidden, and the
 * Once hint type forces a node to show until OnRead clears it.
 */
using System;
using System.Collections.Generic;
public class RedPointNode
{
    public enum HintType
    {
        None,
        Once,
    }

   
    public string id;
    public HintType hintType = HintType.None;

    private int num = 0;

    public RedPointNode parent=null;
    
    private bool _active=true;

    private int _status = RedPointStatus.HIDE;

    public  RedPointManager.RedPointNodeConditionCheck func =  null;
    

    /// <summary>
    /// 子节点
    /// </summary>
    Dictionary<string, RedPointNode> _childNodeDic = new Dictionary<string, RedPointNode>();



    ///绑定的红点集合
    private List<IRedPointView> mRedViewList = new List<IRedPointView>();
    
    

    public void AddRedPoint(IRedPointView view)
    {
        if (!mRedViewList.Contains(view))
        {
            mRedViewList.Add(view);
        }
    }

    public void SetRedHintNum(int num)
    {
        for (int i = 0; i < mRedViewList.Count; i++)
        {
            // A view whose ToString gives "null", as a destroyed Unity object does, is skipped
            // here but not removed from the list.
            if (mRedViewList[i] != null && mRedViewList[i].ToString() != "null")
            {
                mRedViewList[i].SetHintNum(num);
            }
        }
    }

    public void SetRedStatus(int status)
    {
        // Dead views are collected first and removed in a second pass, so the index loop above
        // never runs over a list that is shrinking.
        List<IRedPointView> mRemove = new List<IRedPointView>();
        for (int i = 0; i < mRedViewList.Count; i++)
        {

            if (mRedViewList[i] != null && mRedViewList[i].ToString() != "null")
            {
                mRedViewList[i].status = status;
            }
            else
            {
                mRemove.Add(mRedViewList[i]);
            }
        }
        for (int i = 0; i < mRemove.Count; i++)
        {
            if (mRedViewList.Contains(mRemove[i]))
            {
                mRedViewList.Remove(mRemove[i]);
            }
        }
    }
    

    public bool active
    {
        get { return _active; }
        set
        {

            // A recompute runs only when the value actually changes.
            if (_active != value)
            {
                _active = value;
                update();
            }
        }
    }


    public void RestLastView()
    {

    }

    /// <summary>
    /// Checks run in order of priority: inactive gives HIDE even for a Once node, then Once gives
    /// SHOW, and only after that is the stored _status used.
    /// </summary>
    private int status
    {
        get
        {
            if (!active)
            {
                return RedPointStatus.HIDE;
            }
            if (hintType == HintType.Once)
            {
                return RedPointStatus.SHOW;
            }
            return _status;

        }

        set
        {
            _status = value;
            // Setting the status pushes it to the bound views at once.
            updateViewStatus();
        }
    }

    private void updateViewStatus()
    {
        SetRedStatus(status);
    }

    /// <summary>
    /// Replacing a child with the same id detaches the old child from this parent. No status is
    /// recomputed here; that waits for the next update call.
    /// </summary>
    public void addChildNode(RedPointNode node)
    {
        if (_childNodeDic.ContainsKey(node.id))
        {
            _childNodeDic[node.id].parent = null;
        }
        _childNodeDic[node.id] = node;
        node.parent = this;
    }

    public RedPointNode removeChildById(string id)
    {
        RedPointNode node = null;
        if (_childNodeDic.ContainsKey(id))
        {
            node = _childNodeDic[id];
            _childNodeDic.Remove(id);
        }
        if (node != null)
        {
            node.parent = null;
        }
        return node;
    }

    /// <summary>
    /// Searches depth first: this node, then its direct children, then each child's subtree. It
    /// returns the first match, or null when the id is found nowhere.
    /// </summary>
    public RedPointNode getNode(string c_id)
    {
        if (id == c_id)
        {
            return this;
        }
        if (_childNodeDic.ContainsKey(c_id))
        {
            return _childNodeDic[c_id];
        }
        RedPointNode result = null;
        foreach (RedPointNode item in _childNodeDic.Values)
        {
            result = item.getNode(c_id);
            if (result != null)
            {
                return result;
            }
        }
        return result;
    }

    /// <summary>
    /// A node with children takes SHOW when any child reads SHOW and HIDE otherwise, which
    /// overwrites its own stored status. A leaf just pushes its current status to its views again.
    /// For example, a leaf that turns SHOW under B under the root makes B SHOW and then the root
    /// SHOW.
    /// </summary>
    public void update()
    {
        if (_childNodeDic.Count > 0)
        {
            int c_status = RedPointStatus.HIDE;
            foreach (RedPointNode item in _childNodeDic.Values)
            {
                // The child's status getter is used, so an inactive child counts as hidden and a
                // Once child counts as shown.
                if (item.status == RedPointStatus.SHOW)
                {
                    c_status = RedPointStatus.SHOW;
                    break;
                }
            }
            status = c_status;
        }
        else
        {
            updateViewStatus();
        }
        if (parent != null)
        {
            parent.update();
        }
    }

    public void updateNum(int value)
    {
            // Runs only when the count changes. For example, 3 sets SHOW and shows 3 on the views;
            // 0 or a negative value sets HIDE. For a node with children, the update call below
            // then replaces that status with the one derived from the children.
            if (num != value)
            {
                num = value;
                if (num > 0)
                {
                    status = RedPointStatus.SHOW;
                }
                else
                {
                    status = RedPointStatus.HIDE;
                }

                SetRedHintNum(num);
                update();
            }
    }

    /// <summary>
    /// Clearing Once lets the status fall back to the stored value, and the update call carries the
    /// change up to the root.
    /// </summary>
    public void OnRead()
    {
        if (hintType == HintType.Once)
        {
            hintType = HintType.None;
            updateViewStatus();
        }
        update();
    }

    /// <summary>
    /// 设置红点的状态
    /// </summary>
    public void setOnceState()
    {
        // The node now reads SHOW regardless of its count, until OnRead is called or the node is
        // made inactive.
        hintType = HintType.Once;

        updateViewStatus();
        update();
    }
}


/// <summary>
/// Status codes used by the nodes; new nodes start at HIDE.
/// </summary>
public class RedPointStatus
{
    public const int SHOW = 1;
    public const int HIDE = 2;
}
