using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the slot grids (backpack, gems, rewards, wings, ...): Build makes the slots from the slot
/// template under the grid and hands each to GetSlot; the subclass keeps them and fills them.
/// A grid given a slot count in its prefab builds itself at start. OnBuildFinish is called once
/// the slots are made.
/// </summary>
public abstract class CommonStorage : MonoBehaviour
{
    public GameObject slot;
    public UIGrid grid;
    public UIScrollView scrollview;
    public int slotNum;

    public UIEventListener.VoidDelegate OnBuildFinish;

    private List<GameObject> _slotObjects = new List<GameObject>();

    public void Start()
    {
        if (slot != null)
        {
            slot.SetActive(false);
        }
        _InitStorage();
        if (slotNum > 0)
        {
            Build(slotNum);
        }
    }

    protected virtual void _InitStorage()
    {
    }

    protected abstract void GetSlot(GameObject go);

    protected abstract void ClearStorage();

    /// <summary>
    /// Makes count slots (none again when there are already count), in order.
    /// </summary>
    public void Build(int count)
    {
        if (_slotObjects.Count == count)
        {
            if (OnBuildFinish != null)
            {
                OnBuildFinish(gameObject);
            }
            return;
        }
        foreach (GameObject go in _slotObjects)
        {
            Destroy(go);
        }
        _slotObjects.Clear();
        ClearStorage();
        Bulid_Sunny(count);
        if (OnBuildFinish != null)
        {
            OnBuildFinish(gameObject);
        }
    }

    /// <summary>
    /// Grows the grid to size slots, keeping those already made (a smaller size removes none); its
    /// callers fill the slots at once, so only Build announces OnBuildFinish.
    /// </summary>
    public void Bulid_Sunny(int size)
    {
        GameObject parent = grid != null ? grid.gameObject : gameObject;
        for (int i = _slotObjects.Count; i < size; i++)
        {
            GameObject go = NGUITools.AddChild(parent, slot);
            go.name = slot.name + i;
            go.SetActive(true);
            _slotObjects.Add(go);
            GetSlot(go);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public void HideAllSlot()
    {
        foreach (GameObject go in _slotObjects)
        {
            go.SetActive(false);
        }
    }
}
