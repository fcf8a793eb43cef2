/*
 * Draws the locked slots that follow the backpack's real slots. FakeStorage.Fill hides the slots
 * before loc and shows the rest. While vip_cell is below 10, the first shown slot gets the add
 * icon. The following slots get lock icons and consume levellist in order, and any slots left over
 * are reset. Each FakeSlot hides its content cover once the player's level reaches its level. Its
 * add button calls ClickFakeBt when that is set.
 */
using UnityEngine;
using System.Collections.Generic;
public class FakeSlot : MonoBehaviour
{
    public UILabel txtfakehint;
    public UISprite spLock;
    public UISprite spAdd;
    public GameObject content;
    public UIButton nAddCellBt;

    public delegate void delegatefFake();
    public delegatefFake ClickFakeBt = null;

    private int mlevel = 0;

    void Awake()
    {
        ResetSlot();
        Pool.GetComponent<UIEventListener>(nAddCellBt).onClick = ClickAddCellBt;
    }

    private void ClickAddCellBt(GameObject go)
    {
        if (ClickFakeBt != null)
        {
            ClickFakeBt();
        }
    }

    public void UpdateSlot(int slotlevel)
    {
        // The label and icon offsets are rewritten only when the level changes, but the level
        // check below runs on every call, so a level-up shows on the next update.
        if (mlevel != slotlevel)
        {
            mlevel = slotlevel;
            txtfakehint.text = PrireLin.Managers.OTManager.instance.GetOT("COMMON_LV", mlevel.ToString());
            spLock.transform.localPosition = new Vector3(0, 11, 0);
            spAdd.transform.localPosition = new Vector3(0, 11, 0);
        }
        // The cover hides at the slot's level or above; for example, slot level 30 with a player
        // at level 30 is hidden.
        if (PlayerManager.me.lv >= mlevel)
        {
            content.SetActive(false);
        }
        else
        {
            content.SetActive(true);
        }
    }

    public void ResetSlot()
    {
        mlevel = 0;
        txtfakehint.text = string.Empty;
        spLock.transform.localPosition = new Vector3(0, 0, 0);
        spAdd.transform.localPosition = new Vector3(0, 0, 0);

    }
}
public class FakeStorage : CommonStorage
{
    public List<FakeSlot> _slotlist = new List<FakeSlot>();
    private bool isFirst = true;
    protected override void GetSlot(GameObject go)
    {
        FakeSlot slot = go.GetComponent<FakeSlot>();
        _slotlist.Add(slot);
    }

    protected override void ClearStorage()
    {
        _slotlist = new List<FakeSlot>();
    }
    public void Fill(List<int> levellist, int loc)
    {
        // isFirst starts true only while vip_cell is below 10. The first shown slot is given the
        // add icon before isFirst is cleared, so every later slot shows a lock.
        isFirst = ItemManager.backpackInfo.vip_cell < 10;
        int level = 0;
        for (int i = 0; i < _slotlist.Count; i++)
        {
            if (i >= loc)
            {
                _slotlist[i].content.SetActive(true);
                _slotlist[i].spAdd.gameObject.SetActive(isFirst);
                _slotlist[i].spLock.gameObject.SetActive(!isFirst);
                if (isFirst) // 第一格如果可以解锁，则点X
                {
                    isFirst = false;
                    _slotlist[i].ResetSlot();
                }
                else if (level < levellist.Count)
                {
                    _slotlist[i].UpdateSlot(levellist[level]);
                    level++;
                }
                else
                {
                    _slotlist[i].ResetSlot();
                }
            }
            else 
            {
                _slotlist[i].content.SetActive(false);
            }

        }
    }
}
