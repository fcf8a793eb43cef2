using System.Collections.Generic;
using NetProtocol;
using UnityEngine;

/// <summary>
/// Lucky draw result panel (UI/Prefab/Lucky/Reward): one LuckyRewardItem per drawn item, each
/// popping up a little after the one before.
/// </summary>
public class LuckyRewardView : Panel
{
    public LuckyRewardItem itemTemplate;
    public UIGrid grid;
    public float interval = 0.1f;
    public float duration = 0.3f;

    private List<LuckyRewardItem> items = new List<LuckyRewardItem>();

    public void Show(PlayerLuckyResp resp)
    {
        foreach (LuckyRewardItem it in items)
        {
            it.gameObject.SetActive(false);
        }
        for (int i = 0; i < resp.item.Length; i++)
        {
            if (items.Count <= i)
            {
                items.Add(NGUITools.AddChild(grid.gameObject, itemTemplate.gameObject).GetComponent<LuckyRewardItem>());
            }
            items[i].gameObject.SetActive(true);
            items[i].Show(resp.item[i].type, i * interval, duration, resp.item[i].num);
        }
        itemTemplate.gameObject.SetActive(false);
        grid.Reposition();
    }
}
