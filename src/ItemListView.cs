using System.Collections.Generic;
using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// A row of reward items on a panel (the arena's win and lose rewards): an item slot per reward,
/// laid out by the grid.
/// </summary>
public class ItemListView : MonoBehaviour
{
    public UIGrid grid;

    private List<CommonItemSlot> _slots = new List<CommonItemSlot>();

    public void FillRewardList(List<InvGameItem> items)
    {
        GameObject parent = grid != null ? grid.gameObject : gameObject;
        for (int i = 0; i < items.Count; i++)
        {
            if (_slots.Count <= i)
            {
                _slots.Add(ManagerTemplate<UIManager>.instance.createItemSlot(parent, UIManager.ObjectType.OT_ITEM));
            }
            _slots[i].gameObject.SetActive(true);
            _slots[i].UpdateCommonItemSlot(items[i], true);
        }
        for (int i = items.Count; i < _slots.Count; i++)
        {
            _slots[i].gameObject.SetActive(false);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
