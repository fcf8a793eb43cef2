/*
 * Tracks how many of one inventory item the player has chosen to spend on a skill level-up. It
 * shows the choice as a green "(chosen/total)" label and keeps a minus button and check mark
 * visible only while the count is positive. UpdateUnit must run first with a non-null item: it
 * binds the item, fills the slot and zeroes the count. Clicks change the count by one and send
 * SKILL_UPDATE_UPLV_COST with the item, while the public methods let other code adjust the count
 * directly.
 */
using UnityEngine;
using PureMVC.Patterns;
public class SkillUpLVUnit : MonoBehaviour
{
    public UIButton btnMinerCost;
    public CommonItemSlot costslot;
    public GameObject CheckMark;
    public UILabel txtCost;

    private InvGameItem _item;
    public InvGameItem costitem
    {
        get { return _item; }
    }
    private int _costnum;
    public int costnum
    {
        get { return _costnum; }
    }
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnMinerCost).onClick = OnClickbtnMinerCost;
    }
    /// <summary>
    /// Runs every frame, so the minus button and check mark follow costnum even when AddCostNum,
    /// MinerCostNum or ResetCostNum change it.
    /// </summary>
    void Update()
    {
        if (costnum > 0)
        {
            btnMinerCost.gameObject.SetActive(true);
            CheckMark.SetActive(true);
        }
        else
        {
            btnMinerCost.gameObject.SetActive(false);
            CheckMark.SetActive(false);
        }
    }
    void OnClickCostSlot(GameObject go)
    {
        // Caps the count at the item's total; with total 3 and costnum 3, a further click does
        // nothing.
        if (_item != null && costnum < _item.total)
        {
            _costnum++;
            txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
            Facade.Instance.SendNotification("SKILL_UPDATE_UPLV_COST",_item);
        }
    }
    void OnClickbtnMinerCost(GameObject go)
    {
        if (costnum > 0 && _item != null)
        {
            _costnum--;
            txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
            Facade.Instance.SendNotification("SKILL_UPDATE_UPLV_COST", _item);
        }
    }
    public void MinerCost()
    {
        if (costnum > 0 && _item != null)
        {
            _costnum--;
            txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
        }
    }
    /// <summary>
    /// Adds num with no upper bound and reads _item.total, so it needs a bound item.
    /// </summary>
    public void AddCostNum(int num)
    {
        _costnum += num;
        txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
    }
    public void MinerCostNum(int num)
    {
        _costnum -= num;
    }
    public void ResetCostNum()
    {
        _costnum = 0;
        txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
    }
    public void UpdateUnit(InvGameItem item)
    {
        _item = item;
        if (_item != null)
        {
            costslot.UpdateCommonItemSlot(_item, true);
            btnMinerCost.gameObject.SetActive(false);
            CheckMark.SetActive(false);
            _costnum = 0;
            txtCost.text = "[00ff00](" + costnum.ToString() + "/" + _item.total.ToString() + ")";
        }
    }
}
