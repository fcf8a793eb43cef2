/*
 * Shows a popup of preview items chosen by the player's career and level from a LuckyBaseConfig. A
 * coroutine fills item slots one per frame, reuses slots across calls, and lays them out ten per
 * row. Disabling the view stops the fill and hides every slot.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LuckyShowItemView : MonoBehaviour
{
    public GameObject Item;
    public UIButton nCloseBt;
    public GameObject nTempTrasPos;
    public UIScrollView nScrollView;

    List<CommonItemSlot> ItemList = new List<CommonItemSlot>();

    void Start()
    {
        Item.SetActive(false);
        Pool.GetComponent<UIEventListener>(nCloseBt).onClick = Closethis;
    }

    void Closethis(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void SetInfo(Config.LuckyBaseConfig cfg)
    {
        // Stops any earlier fill so that two coroutines never write to the same slots.
        StopAllCoroutines();
        if (cfg != null)
        {
            // Careers 100, 200 and 300 choose the warrior, magic and taoist lists; any other
            // career shows nothing.
            if (PlayerManager.me.career == 100)
            {
                ShowItemList(cfg.showItemWarrior);
            }
            else if (PlayerManager.me.career == 200)
            {
                ShowItemList(cfg.showItemMagic);
            }
            else if (PlayerManager.me.career == 300)
            {
                ShowItemList(cfg.showItemTaoist);
            }
        }
    }

    void ShowItemList(List<Config.ShowItem> itemlist)
    {
        if (itemlist.Count > 0)
        {
            // Picks the first tier whose lv is above the player's level. For example, tiers 10, 30
            // and 50 with player level 25 give index 1. At level 50 or higher Lv stays -1 and
            // nothing is shown.
            var Lv = -1;
            for (var i = 0; i < itemlist.Count; i++)
            {
                if (PlayerManager.me.lv < itemlist[i].lv)
                {
                    Lv = i;
                    break;
                }
            }
            if (Lv >= 0)
            {
                StartCoroutine(DelayBu(itemlist[Lv].itemlist));
            }
        }
    }

    IEnumerator DelayBu(List<int> itemlist)
    {
        var i = 0;
        while (i < itemlist.Count)
        {
            CommonItemSlot cis = null;
            GameObject go = null;
            if (i >= ItemList.Count)
            {
                // Column is i % 10 and row is i / 10, each 100 units apart; for example, i = 23
                // gives x + 300 and y − 200 from the anchor.
                var pos = nTempTrasPos.transform.localPosition;
                pos.x += i % 10 * 100;
                pos.y -= i / 10 * 100;
                cis = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos,
                    UIManager.ObjectType.OT_ITEM);
                cis.gameObject.transform.localPosition = pos;
                go = cis.gameObject;
                ItemList.Add(cis);
            }
            else
            {
                cis = ItemList[i];
                go = ItemList[i].gameObject;
            }
            go.SetActive(true);
            cis.UpdateSlotWithNum(itemlist[i], Vector3.zero);

            // Yields once per item, so the slots appear over successive frames; the scroll view is
            // reset only after the last one.
            yield return 0;
            i++;
        }

        nScrollView.ResetPosition();
    }

    void RestAll()
    {
        StopAllCoroutines();
        foreach (var item in ItemList)
        {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Slots are hidden but kept in ItemList for the next SetInfo.
    /// </summary>
    void OnDisable()
    {
        RestAll();
        gameObject.SetActive(false);
    }
}
