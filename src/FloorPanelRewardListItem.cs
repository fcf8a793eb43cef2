/*
 * Shows one floor number and its reward item for the floor reward list.
 */
using UnityEngine;

/// <summary>
/// 副本层数奖励
/// </summary>
public class FloorPanelRewardListItem : MonoBehaviour
{
    public UILabel nFloorLabel;
    public GameObject nPos;
    CommonItemSlot nItemSlot;

    /// <summary>
    /// 设置层信息和奖励显示
    /// </summary>
    public void SetInfo(int floor, Config.Goodscfg cfg)
    {
        // Floor 3 reads 3层.
        nFloorLabel.text = floor.ToString() + "层";
        // The slot is created once at nPos on first use and afterwards only updated, so repeated
        // calls reuse it.
        if (nItemSlot == null)//初始化奖品框
        {
            nItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(nPos, UIManager.ObjectType.OT_ITEM);
            nItemSlot.transform.parent = nPos.transform.parent;
            nItemSlot.transform.localPosition = nPos.transform.localPosition;
            nItemSlot.transform.localScale = nPos.transform.localScale;
        }
        //设置奖励内容
        nItemSlot.UpdateSlotWithNum(cfg.id, Vector3.zero);
    }

}
