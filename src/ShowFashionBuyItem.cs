/*
 * One selectable cost option in the fashion buy dialog. SetInfo(object) stores the cost as
 * choosedData, which the dialog reads back on buy, and dispatches by runtime type to a matching
 * overload. Each overload sets the cost icon and a description, coloured green when the player can
 * pay and red when not. The description carries the day count for timed costs and a permanent
 * label otherwise.
 */
using UnityEngine;
using Config;
using NetProtocol;

public class ShowFashionBuyItem : MonoBehaviour
{
    public UISprite castIcon;
    public UILabel desc;

    public UIToggle toggle;

    private System.Object _cachedData;

    public object choosedData
    {
        get
        {
            return _cachedData;
        }
        set
        {
            _cachedData = value;

        }
    }

    private void Awake()
    {
        // Replaces any serialized toggle reference with the toggle on this object.
        toggle = GetComponent<UIToggle>();
    }

    private void OnEnable()
    {
        // optionCanBeNone is raised only while clearing, so the toggle can switch off even inside
        // a group, and is then restored. Every re-enable starts unselected.
        if (toggle != null)
        {
            toggle.optionCanBeNone = true;
            toggle.value = false;
            toggle.optionCanBeNone = false;
        }
    }

    public void SetInfo(object obj)
    {
        // Stored before dispatch, so an object of none of the four types is still kept but leaves
        // the icon and text unchanged.
        _cachedData = obj;
        if (obj is FashionTimeGoodsCost)
        {
            SetInfo(obj as FashionTimeGoodsCost);
        }
        else if (obj is FashionTimeCurrencyCost)
        {
            SetInfo(obj as FashionTimeCurrencyCost);
        }
        else if (obj is FashionGoodsCost)
        {
            SetInfo(obj as FashionGoodsCost);
        }
        else if (obj is FashionCurrencyCost)
        {
            SetInfo(obj as FashionCurrencyCost);
        }
    }

    /// <summary>
    /// NGUI colour tags put in front of the description text: green when affordable, red when not.
    /// </summary>
    private string enableLabelColor = "[00ff00]";
    private string disableLabelColor = "[ff0000]";

    public void SetInfo(FashionTimeGoodsCost cast)
    {
        castIcon.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cast.value[0].goodsId).icon;

        // Example: holding 2 of the goods against a cost number of 3 with day 7 gives the red text
        // 3(7天酷炫).
        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cast.value[0].goodsId) < cast.value[0].number)
        {
            desc.text = disableLabelColor + cast.value[0].number + "(" + cast.day + "天酷炫)";
        }
        else
        {
            desc.text = enableLabelColor + cast.value[0].number + "(" + cast.day + "天酷炫)";
        } 
    }
    public void SetInfo(FashionTimeCurrencyCost cast)
    {
        // Currency type "gold" picks one fixed sprite and any other type picks the other. The
        // affordability check uses player.gold for both.
        if (cast.value[0].type == "gold")
        {
            castIcon.spriteName = "p_299992";
        }
        else
        {
            castIcon.spriteName = "p_299993";
        }

        if (ManagerTemplate<PlayerManager>.instance.player.gold < cast.value[0].value)
        {
            desc.text = disableLabelColor + cast.value[0].value + "(" + cast.day + "天酷炫)";
        }
        else
        {
            desc.text = enableLabelColor + cast.value[0].value + "(" + cast.day + "天酷炫)";
        }
    }
    public void SetInfo(FashionGoodsCost cast)
    {
        castIcon.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cast.goodsId).icon;

        // Same held-count test as the timed goods cost, but read directly from the cost rather
        // than from value[0].
        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cast.goodsId) < cast.number)
        {
            desc.text = disableLabelColor + " X " + cast.number + "(永久酷炫)";
        }
        else
        {
            desc.text = enableLabelColor + " X " + cast.number + "(永久酷炫)";
        } 
    }
    public void SetInfo(FashionCurrencyCost cast)
    {
        if (cast.type == "gold")
        {
            castIcon.spriteName = "p_299992";
        }
        else
        {
            castIcon.spriteName = "p_299993";
        }

        if (ManagerTemplate<PlayerManager>.instance.player.gold < cast.value)
        {
            desc.text = disableLabelColor + cast.value + "(永久酷炫)";
        }
        else
        {
            desc.text = enableLabelColor + cast.value + "(永久酷炫)";
        }
    }
}
