/*
 * Represents a ground item that can be picked up. UpdatePickItemInfo fills its icon, name and grid
 * position from a ResourceGood, and checkInCover dims it to half alpha where the path grid marks
 * its node as covered.
 */
using Config;
using NetProtocol;
using UnityEngine;

public class PickableItem : MonoBehaviour
{
    public ResourceGood mapItemData;
    public Vector2 itemPos;
    public tk2dSprite itemIcon;
    public UILabel txtName;

    private void Start()
    {
        // Subtracting Vector3.down raises the item one unit on y.
        this.gameObject.transform.localPosition -= Vector3.down;
    }

    public void checkInCover()
    {
        if (MapSceneManager.PathGrid != null)
        {
            int index = MapSceneManager.PathGrid.GetIndex(mapItemData.x, mapItemData.y);
            if (MapSceneManager.PathGrid.IsNodeCovered(index))
            {
                this.gameObject.GetComponent<UISprite>().alpha = 0.5f;
            }
            else
            {
                this.gameObject.GetComponent<UISprite>().alpha = 1f;
            }
        }

    }

    public void UpdatePickItemInfo(ResourceGood item)
    {
        this.mapItemData = item;
        Goodscfg itemVo = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(item.goods_id);
        itemIcon.SetSprite(ManagerTemplate<MapItemManager>.instance.ItemCollectionData, itemVo.icon);
        this.itemPos = new Vector2(item.x, item.y);
        // Only items with a color above 0 show their name label.
        if(itemVo.color > 0)
        {
            txtName.gameObject.SetActive(true);
            txtName.text = itemVo.goodsName;
        }
        else
        {
            txtName.gameObject.SetActive(false);
        }
    }
}
