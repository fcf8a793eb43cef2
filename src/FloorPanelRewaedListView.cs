/*
 * Lays out a vertical list of floor reward rows from parallel lists of floor numbers and reward
 * configs. It clones a hidden template row as needed and reuses earlier clones on later calls.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 副本层数奖励滚动容器
/// </summary>
public class FloorPanelRewaedListView : MonoBehaviour
{
    public GameObject Item;
    List<FloorPanelRewardListItem> ItemList = new List<FloorPanelRewardListItem>();

	void Start () {
        // The template stays hidden and serves only as the source for clones.
        Item.gameObject.SetActive(false);
	}
	
    /// <summary>
    /// 设置层信息和奖励信息
    /// </summary>
    public void SetInfo(List<int> floorList, List<Config.Goodscfg> cfgList)
    {
        // Rows follow cfgList; surplus pooled rows are hidden, and a row without a floor
        // entry is shown but not filled in.
        for (int i = 0; i < cfgList.Count; i++)
        {
            GameObject item = null;
            FloorPanelRewardListItem _item = null;
            Vector3 tempPos = Item.transform.localPosition;

            // A new row i is placed 115 × i above the template along y, so row 2 sits 230 higher;
            // reused rows keep their position.
            if (i >= ItemList.Count)
            {
                item = (GameObject)Instantiate(Item);
                _item = item.GetComponent<FloorPanelRewardListItem>();
                tempPos.y += 115 * i;
                item.transform.parent = Item.transform.parent;
                item.transform.localScale = Item.transform.localScale;
                item.transform.localPosition = tempPos;
                ItemList.Add(_item);
            }
            else
            {
                item = ItemList[i].gameObject;
                _item = ItemList[i];
            }

            item.SetActive(true);
            if (floorList.Count > i)
            {
                _item.SetInfo(floorList[i], cfgList[i]);
            }
        }

        for (int i = cfgList.Count; i < ItemList.Count; i++)
        {
            ItemList[i].gameObject.SetActive(false);
        }
    }
}
