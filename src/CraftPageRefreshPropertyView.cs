/*
 * Shows the item chosen for a property refresh with one row per property slot, and plays a
 * slot-machine animation once the server replies. SetInfo fills the item slot and name, then
 * UpdateProperty builds or reuses rows cloned from the nItem template. StartCircle takes the
 * reply, resets the timing state and starts Wheeling, which on each tick calls MoveNext to move
 * the nShineSp highlight one row, speeding up, holding, then slowing so it lands on the reply's
 * index. nMaskObj stays active during the spin, and CRAFT_REFRESH_COMPLETE is sent through the
 * PureMVC facade when the spin ends or is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CraftPageRefreshPropertyView : MonoBehaviour
{
    public GameObject nPos;
    public GameObject nItem;
    public UILabel nItemNameLabel;
    public UIGrid nGrid;
    public UIScrollView nScrollView;
    public GameObject nShineSp;
    public GameObject nMaskObj;

    private CommonItemSlot mItemSlot;

    private InvGameItem mitem;
    private byte mtype;
    private NetProtocol.EquipReplaceResp respinfo;

    private List<CraftPageRefreshPropertyItem> nCraftPropertyList = new List<CraftPageRefreshPropertyItem>();

    private float cost_time = 0;
    private float all_time = 0;

    /// <summary>
    /// Phase lengths in seconds for speed-up, steady and slow-down. need_time is the current delay
    /// between highlight steps, so 1/need_time is the step rate.
    /// </summary>
    private float a_time = 1, b_time = 1, c_time = 1, need_time = 0.3f;
    /// <summary>
    /// Step-rate gain per second during speed-up. Wheeling overwrites it with 4 * count_item.
    /// </summary>
    private float a_speed = 4;
    /// <summary>
    /// Step-rate loss per second during slow-down, set once when that phase starts.
    /// </summary>
    private float b_speed = 0;
    private int _need_index = 0;
    /// <summary>
    /// One-based row where the highlight must stop, taken from the server reply.
    /// </summary>
    private int stop_index = 1;
    /// <summary>
    /// Number of further steps left for the slow-down, frozen from MoveNext when that phase starts.
    /// </summary>
    private int need_index = 0;
    /// <summary>
    /// Stays true until the slow-down has been planned. After that, Wheeling counts steps toward
    /// need_index.
    /// </summary>
    private bool is_Des = true;
    /// <summary>
    /// One-based row the highlight moves to on the next MoveNext call. It wraps within
    /// 1..count_item.
    /// </summary>
    private int now_index = 1;

    // Use this for initialization
    void Start()
    {
        // The template row is only cloned and never shown itself.
        nItem.SetActive(false);
        nMaskObj.SetActive(false);
    }

    private void OnClickSlot(GameObject go)
    {
        if (mitem != null)
        {
            // Type 1 removes the main item and refills storage. Type 2 removes a cost item.
            if (mtype == 1)
            {
                PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_REMOVE_REFRESH_FIRST_ITEM", mitem);
                PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_FILL_REFRESH_STORAGE");
            }
            else if (mtype == 2)
            {
                PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_REMOVE_REFRESH_COST_ITEM", mitem);
            }
        }
    }

    /// <summary>
    /// 设置显示想要洗练的物品
    /// </summary>
    /// <param name="item">Item.</param>
    public void SetInfo(InvGameItem item, byte type)
    {
        mitem = item;
        mtype = type;
        // The slot is created once and reused on later calls. item must be non-null here, unlike
        // in UpdateProperty.
        if (mItemSlot == null)
        {
            mItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(nPos, UIManager.ObjectType.OT_ITEM);
        }
        mItemSlot.OnClickCommonItemSlot = OnClickSlot;
        mItemSlot.UpdateSlotWithNum(item.itemcfg.id, Vector3.zero);
        mItemSlot.border.gameObject.SetActive(true);

        nItemNameLabel.text = item.itemcfg.goodsName;
        string _colorCode = ManagerTemplate<ItemManager>.instance.GetColorCode(item.itemcfg);
        // Appends a colour-tagged "(LvN)" suffix using the [code]...[-] label markup.
        nItemNameLabel.text += ("[" + _colorCode + "]" + "(Lv" + item.itemcfg.level.ToString() + ")" + "[-]");

        UpdateProperty(item);
    }

    private void UpdateProperty(InvGameItem _item)
    {
        if (_item != null)
        {
            Config.CfgReplace config = ManagerTemplate<CraftManager>.instance.GetCraftRefreshCfg(_item.itemcfg.level);
            if (config != null)
            {
                for (int i = 0; i < config.maxNum; i++)
                {
                    GameObject _temp = null;
                    CraftPageRefreshPropertyItem propItem = null;

                    // Rows are pooled. Missing ones are cloned from nItem under the same parent,
                    // and existing ones are reused.
                    if (i >= nCraftPropertyList.Count)
                    {
                        _temp = (GameObject)GameObject.Instantiate(nItem);
                        _temp.transform.parent = nItem.transform.parent;
                        _temp.transform.localPosition = nItem.transform.localPosition;
                        _temp.transform.localScale = nItem.transform.localScale;

                        propItem = _temp.GetComponent<CraftPageRefreshPropertyItem>();
                        nCraftPropertyList.Add(propItem);
                    }
                    else
                    {
                        _temp = nCraftPropertyList[i].gameObject;
                        propItem = nCraftPropertyList[i];
                    }
                    propItem.gameObject.SetActive(true);

                    propItem.SetInfo(_item, i, mtype);
                }
                // Rows beyond maxNum from an earlier, higher-level item are hidden, not destroyed.
                for (int i = config.maxNum; i < nCraftPropertyList.Count; i++)
                {
                    nCraftPropertyList[i].gameObject.SetActive(false);
                }
                // Reposition runs after the active set changes so the grid closes the gaps.
                nGrid.Reposition();
            }
        }
    }


    public void UpdateSec_cdec(bool isShow)
    {
        foreach (var i in nCraftPropertyList)
        {
            i.nTogglebt.gameObject.SetActive(isShow);
            // Property labels are toggled only on empty rows. Filled rows keep their label
            // visible.
            if (i.isEmpty)
            {
                i.nPropertyLabel.gameObject.SetActive(isShow);
            }
        }
    }

    public void RestSlot_Cdec()
    {
        // Does nothing until SetInfo has created the slot.
        if (mItemSlot != null)
        {
            mitem = null;
            mItemSlot.ResetSlotStyle();
            nItemNameLabel.text = string.Empty;

            foreach (var i in nCraftPropertyList)
            {
                i.nTogglebt.gameObject.SetActive(false);
                i.nPropertyLabel.text = string.Empty;
            }
        }
    }


    public void StartCircle(NetProtocol.EquipReplaceResp resp_equip)
    {
        // Stops any spin already running before the timing fields are reset.
        StopAllCoroutines();
        nMaskObj.SetActive(true);
        OnRestAll();
        if (mitem != null)
        {
            stop_index = resp_equip.index;
            respinfo = resp_equip;
            int count_item = 0;
            // Only properties with a value above zero count as spin targets. MoveNext indexes
            // nCraftPropertyList by these counts, so that many rows must exist.
            for (int i = 0; i < mitem.miteminfo.rand_property_list.Length; i++)
            {
                if (mitem.miteminfo.rand_property_list[i].value > 0)
                {
                    count_item += 1;
                }
            }
            // With zero or one target there is nothing to spin, so completion is sent at once.
            if (count_item > 1)
            {
                nShineSp.transform.localPosition = new Vector3(nShineSp.transform.localPosition.x, nCraftPropertyList[0].gameObject.transform.localPosition.y, nShineSp.transform.localPosition.z);
                StartCoroutine(Wheeling(count_item));
            }
            else
            {
                PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_REFRESH_COMPLETE");
                nMaskObj.SetActive(false);
            }
        }
        else
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_REFRESH_COMPLETE");
            nMaskObj.SetActive(false);
        }
    }

    private void OnRestAll()
    {
        now_index = 1;
        need_time = 0.3f;
        cost_time = 0f;
        all_time = 0f;
        is_Des = true;
    }

    /// <summary>
    /// 转盘
    /// 1,根据具有词条数量获取速度和时间控制
    /// 2,开始老虎机
    /// (在2倍加速总数的过程中同时加上这一次需要转的词条数并且监听间隔，
    /// 后续那停止位置到下一个词条间的额外距离转动时需要调整间隔时间
    /// 以适应慢速后的动画表现（主要不能消除之前增加的渐缓时间差影响）
    /// </summary>
    /// <param name="count_item"></param>
    private IEnumerator Wheeling(int count_item)
    {
        int curr_index = 0;
        all_time = 0;
        // More targets give faster acceleration. For example, 3 rows give 12 steps/s gained per
        // second.
        a_speed = 4 * count_item;
        nShineSp.gameObject.SetActive(true);
        while (true)
        {
            cost_time += Time.deltaTime;
            if (cost_time >= need_time)
            {
                _need_index = MoveNext(count_item);
                all_time += cost_time;

                if (all_time <= a_time)
                {
                    // Adds a_speed * cost_time to the step rate. For example, at 0.3 s per step
                    // with a_speed 12, the rate goes from 3.33 to 6.93 steps/s.
                    need_time = 1f / (1f / need_time + a_speed * cost_time);
                }
                else if (all_time > a_time && all_time <= a_time + b_time)
                {

                }
                else if (all_time > a_time + b_time && all_time <= a_time + b_time + c_time)
                {
                    if (is_Des)
                    {
                        is_Des = false;
                        need_index = _need_index;
                        // The slow-down is linear to zero, so the distance is rate * c_time / 2.
                        // Solving for need_index gives c_time = 2 * need_index / rate. For
                        // example, 14 steps at 15 steps/s gives about 1.87 s and b_speed about 8.
                        c_time = 2 * (need_index / (1f / need_time));
                        b_speed = (1f / need_time) / c_time;
                    }
                    need_time = 1f / (1f / need_time - b_speed * cost_time);
                    // A non-positive delay means the rate fell through zero, so the slowest delay
                    // is used instead.
                    if (need_time <= 0)
                    {
                        need_time = 0.7f;
                    }
                }
                // The tick that plans the slow-down counts as step 1. The loop ends after
                // need_index more moves, which lands the highlight on stop_index.
                if (!is_Des)
                {
                    curr_index++;
                }
                if (curr_index > need_index && !is_Des)
                {
                    break;
                }
                cost_time = 0;

                // Caps the delay so the final steps never take more than 0.7 s.
                if (need_time >= 0.7f)
                {
                    need_time = 0.7f;
                }
            }
            yield return 0;
        }
        // Keeps the highlight on the result for 1.5 s, then resets it to the first row.
        yield return new WaitForSeconds(1.5f);
        nShineSp.gameObject.SetActive(false);
        nShineSp.transform.localPosition = new Vector3(nShineSp.transform.localPosition.x, nCraftPropertyList[0].gameObject.transform.localPosition.y, nShineSp.transform.localPosition.z);
        PureMVC.Patterns.Facade.Instance.SendNotification("CRAFT_REFRESH_COMPLETE");
        nMaskObj.SetActive(false);
    }


    private int MoveNext(int count_item)
    {
        int countindex = 0;
        // This is always true in practice, because now_index wraps within 1..count_item.
        if (count_item >= now_index)
        {
            nShineSp.transform.localPosition = new Vector3(nShineSp.transform.localPosition.x, nCraftPropertyList[now_index - 1].gameObject.transform.localPosition.y, nShineSp.transform.localPosition.z);
            if (stop_index < now_index)
            {
                // Both branches give steps congruent to (stop_index - now_index) mod count_item,
                // plus extra laps. For example, with count 3, now 2 and stop 1, the result is 6 -
                // 1 + 9 = 14.
                countindex = 2 * count_item - (now_index - stop_index);
            }
            else
            {
                countindex = 1 * count_item + (stop_index - now_index);
            }
            countindex += 3 * count_item;
            now_index++;

            if (now_index > count_item)
            {
                now_index = 1;
            }
        }
        return countindex;
    }

    void OnDisable()
    {
        // Clears the highlight and input mask so the view is not left blocked if hidden mid-spin.
        nShineSp.gameObject.SetActive(false);
        nMaskObj.SetActive(false);
    }


}
