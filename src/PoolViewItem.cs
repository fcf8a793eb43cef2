/*
 * Keeps a pool of UI children cloned from itemTemplate. Add reuses a parked object from
 * freeItemQueue or clones a new one, tracks it in itemList and activates it, while Init sends
 * every tracked item back to the pool. When enableAsyn is set, Awake starts a coroutine that
 * drains a task queue a few tasks per frame, running queued adds and callbacks, and BindChild lets
 * child pools share that queue. FillDataList adds and fills one child per data entry inside a
 * coroutine, and isRenderAsyn keeps two fills from running at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolViewItem : PoolViewShowItem
{
    private const int CMD_ADD = 1;
    private const int CMD_RUN = 2;
    public GameObject itemTemplate;
    public GameObject parent;

    private bool enableAsyn;
    protected bool enableAddAsyn;
    private int asynCount = 10;
    /// <summary>
    /// Counts the active items; the ItemCount setter clamps it to the range 0 to itemList.Count.
    /// </summary>
    private int itemCount;
    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Holds deactivated items parked under the Pool object; Add takes from here before cloning new
    /// ones.
    /// </summary>
    private Queue<GameObject> freeItemQueue = new Queue<GameObject>();
    private Queue<AsynTaskData> asynTaskQueue;
    private UIGrid _grid;
    private bool hasInitGrid;
    private bool isRenderAsyn;

    /// <summary>
    /// Looks up the UIGrid once and caches even a null result, so a grid added later is never
    /// found.
    /// </summary>
    private UIGrid grid
    {
        get
        {
            if (!hasInitGrid)
            {
                _grid = GetComponent<UIGrid>();
                hasInitGrid = true;
            }
            return _grid;
        }
    }

    void Awake()
    {

        if (enableAsyn)
        {
            enableAddAsyn = true;
            asynTaskQueue = new Queue<AsynTaskData>();
            StartCoroutine(Loop());
        }


        if (grid == null) 
		{
			return;
		}
    }

    public void SetActiveGroup() {
        for (int j = 0; j < itemList.Count; j++) {
            if (itemList[j] != null)
                itemList[j].SetActive(false);
        }
    }

    /// <summary>
    /// Runs at most asynCount tasks per pass; with the default of 10, 25 queued tasks take three
    /// passes, yielding a frame after each pass and while the queue is empty.
    /// </summary>
    IEnumerator Loop()
    {
        DaltaVo.Log("Start Thread", string.Empty);
        while (true)
        {
            while (asynTaskQueue.Count == 0)
            {
                yield return null;
            }
            for (int i = 0; i < asynCount && asynTaskQueue.Count != 0; ++i) 
            {
                AsynTaskData head = asynTaskQueue.Dequeue();
                head.owner.AsynRender(head);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Points the child at this pool's queue so the child's queued tasks are drained by this pool's
    /// Loop; the queue exists only once this pool's Awake has created it.
    /// </summary>
    public void BindChild( PoolViewItem child ) {
        child.asynTaskQueue = asynTaskQueue;
        child.enableAddAsyn = this.enableAddAsyn;
    }

    /// <summary>
    /// Runs a dequeued task on the pool that queued it; cmd decides how data is cast.
    /// </summary>
    void AsynRender(AsynTaskData head)
    {
        switch (head.cmd)
        {
            case CMD_ADD:
                RenderAdd((AsynAddData)head.data);
                break;
            case CMD_RUN:
                RenderRun((Action<PoolViewItem>)head.data);
                break;
        }
    }
    private void RenderRun(Action<PoolViewItem> runFun)
    {
        if (runFun != null)
        {
            runFun(this);
        }
    }


    void RenderAdd(AsynAddData asynAddData)
    {
        GameObject item = Add(asynAddData.parent, asynAddData.itemTemplate);
        if (asynAddData.onComplete != null)
        {
            asynAddData.onComplete(item);
        }
    }

    public virtual void Init()
    {
		// Spare objects are destroyed first, then the tracked items are parked, so after Init the
		// free queue holds exactly the previous itemList.
		foreach (GameObject free in freeItemQueue) Destroy(free);
		freeItemQueue.Clear ();
        itemList.ForEach(e => Remove(e));
        itemList.Clear();

        // Clearing the flag lets a waiting fill start and stops a running fill's loop at its next
        // check.
        isRenderAsyn = false;
    }

    public virtual T Add<T>() where T : Component
    {
        return Add<T>(parent, itemTemplate);
    }

    public virtual void AsynAdd<T>(Action<PoolViewItem, T> onComplete) where T : Component
    {
        AsynAdd<T>(parent, itemTemplate, onComplete);
    }

    /// <summary>
    /// Queues a callback that Loop later runs with this pool; asynTaskQueue must have been set by
    /// Awake or BindChild, or Enqueue throws NullReferenceException.
    /// </summary>
    public void AsynRun(Action<PoolViewItem> runFun)
    {
        AsynTaskData asynTaskData = new AsynTaskData();
        asynTaskData.cmd = CMD_RUN;
        asynTaskData.owner = this;
        asynTaskData.data = runFun;
        this.asynTaskQueue.Enqueue(asynTaskData);
    }

    protected void AsynAdd<T>(GameObject parent, GameObject itemTemplate, Action<PoolViewItem, T> onComplete) where T : Component
    {
        AsynTaskData asynTaskData = new AsynTaskData();
        asynTaskData.cmd = CMD_ADD;
        asynTaskData.owner = this;
        AsynAddData asynAddData = new AsynAddData();
        asynAddData.itemTemplate = itemTemplate;
        asynAddData.parent = parent;
        // The wrapper converts the created GameObject to T for the caller and skips a null
        // callback.
        asynAddData.onComplete = delegate(GameObject go) {
            if (onComplete == null) 
			{
				return;
			}
            onComplete(this, go.GetComponent<T>());
        };
        asynTaskData.data = asynAddData;
        this.asynTaskQueue.Enqueue(asynTaskData);
    }
    protected T Add<T>(GameObject addParent, GameObject addItemTemplate) where T : Component
    {
        return Add(addParent, addItemTemplate).GetComponent<T>();
    }
    protected GameObject Add(GameObject addParent, GameObject addItemTemplate)
    {
        GameObject item;
        // New objects are cloned under the parent with NGUITools.AddChild; reused ones are only
        // re-parented.
        if (freeItemQueue.Count == 0)
        {
            item = NGUITools.AddChild(addParent, addItemTemplate);
        }
        else
        {
            item = freeItemQueue.Dequeue();
            item.transform.parent = addParent.transform;
        }
        this.itemList.Add(item);
        PoolViewShowItem poolViewShowItem = item.GetComponent<PoolViewShowItem>();
        if (poolViewShowItem != null) 
		{
			poolViewShowItem.isShow = true;
		}
       

        item.SetActive(true);

        // The increment comes after itemList.Add, so the setter's clamp to itemList.Count lets the
        // count rise.
        ItemCount += 1;

        return item;
    }

    /// <summary>
    /// Parks the item inactive under the Pool object for reuse and lowers ItemCount, but leaves it
    /// in itemList; Init removes it with Clear.
    /// </summary>
    protected virtual void Remove(GameObject item)
    {
        freeItemQueue.Enqueue(item);
        item.SetActive(false);
        item.transform.parent = Pool.instance.transform;
        ItemCount -= 1;
    }

    public virtual void Reposition(bool forceRefresh = false)
    {
        // Coroutines cannot start on an inactive object, so an inactive pool skips the layout.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DoReposition());
        }
    }

   
    /// <summary>
    /// Waits two frames before calling grid.Reposition; without a UIGrid it only waits.
    /// </summary>
    IEnumerator DoReposition()
    {
        yield return 0;
        yield return 1;
      
        if (grid != null)
            grid.Reposition();
    }




    public virtual int ItemCount
    {
        get
        {
            return itemCount;
        }
        private set
        {
            // For example, with 3 items a value of 5 stores 3 and a value of -1 stores 0.
            if (value < 0) value = 0;
            int itemGroupCount = itemList.Count;
            if (value > itemGroupCount)
                value = itemGroupCount;
            itemCount = value;
        }
    }


    public void ForEach(Action<GameObject> action)
    {
        if (action == null)
            return;
        itemList.ForEach(action);
    }

    /// <summary>
    /// Only items that carry a T component receive the action.
    /// </summary>
    public void ForEach<T>(Action<T> action) where T : Component
    {
        if (action == null)
            return;
        ForEach(e =>
        {
            T t = e.GetComponent<T>();
            if (t)
            {
                action(t);
            }
        });
    }

    /// <summary>
    /// Returns the pool's own list rather than a copy, so changes to it change the pool.
    /// </summary>
    public List<GameObject> GetList()
    {
        return itemList;
    }

    public List<T> GetList<T>() where T : Component
    {
        // Items lacking T become null entries, which keeps indexes aligned with GetList().
        return GetList().ConvertAll(e => e.GetComponent<T>());
    }

    public virtual void FillDataList<DataType, ChildObject>(FillDataListParam<DataType, ChildObject> fillDataListParam)
        where ChildObject : Component
    {
        // A null dataList does nothing; otherwise the work runs in a coroutine, so the caller
        // returns before any item is added.
        if (fillDataListParam.dataList == null) return;
        StartCoroutine(AsynFillDataList(fillDataListParam));
    }

    protected IEnumerator AsynFillDataList<DataType, ChildObject>(FillDataListParam<DataType, ChildObject> fillDataListParam)
        where ChildObject : Component
    {
        yield return 0;
        //如果上一个异步处理结束前，禁止本次的异步。
        while (isRenderAsyn)
        {

            DaltaVo.Log("AsynFillDataList11", string.Empty);
            yield return 0;
        }

        isRenderAsyn = true;

        int i = 0;
        int length = fillDataListParam.dataList.Count;
        // The loop also stops early if Init clears isRenderAsyn during the fill.
        for (; i < length && isRenderAsyn; ++i)
        {
            ChildObject item = Add<ChildObject>();
            // OnSetInfo and OnReposition are called without null checks, so both must be set.
            fillDataListParam.OnSetInfo(fillDataListParam.dataList[i], item, fillDataListParam.exParams);
            IEnumerator runningIE;
            // OnReposition receives the count filled so far and the total, for example 2 and 5
            // after the second item. Only the first step of its enumerator is yielded, so it
            // pauses the fill at most once per item.
            runningIE = fillDataListParam.OnReposition(this, i + 1, length, fillDataListParam.exParams);
            if (runningIE != null && runningIE.MoveNext())
                yield return runningIE.Current;
        }
        IEnumerator runningIE1;
        // This final call passes i, which equals length unless the fill stopped early.
        runningIE1 = fillDataListParam.OnReposition(this, i, length, fillDataListParam.exParams);
        if (runningIE1 != null && runningIE1.MoveNext())
            yield return runningIE1.Current;
        isRenderAsyn = false;
        if (fillDataListParam.OnComplete != null)
            fillDataListParam.OnComplete();
    }

    /// <summary>
    /// A queued task: CMD_ADD carries AsynAddData and CMD_RUN carries an
    /// Action&lt;PoolViewItem&gt;; owner is the pool that runs it.
    /// </summary>
    class AsynTaskData
    {
        public int cmd;
        public object data;
        public PoolViewItem owner;
    }

    class AsynAddData
    {
        public GameObject parent;
        public GameObject itemTemplate;
        public Action<GameObject> onComplete;
    }
}
