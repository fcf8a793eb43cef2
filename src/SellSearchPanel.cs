/*
 * The auction search dialog. Search builds a list of the typed name followed by one entry per
 * color toggle, sends it as GET_AUCTION_INFO_BY_SEARCH and closes the panel. Cancel only closes
 * the panel.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class SellSearchPanel:Panel
{
    public UIInput inputItemName;
    public UIButton btnSearch;
    public UIButton btnCancel;
    public List<UIToggle> togColorList;

	void Start () {
        Pool.GetComponent<UIEventListener>(btnSearch).onClick = OnClickedSearch;
        Pool.GetComponent<UIEventListener>(btnCancel).onClick = OnClickedCancel;
	}

    void OnClickedCancel(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.SELL_BUY_SEARCH_PANEL);
    }

    void OnClickedSearch(GameObject go)
    {
        var list = new List<string>();
        list.Add(this.inputItemName.value);
        foreach (UIToggle toggle in togColorList)
        {
            // A checked toggle contributes the text after the first '_' in its name, for example
            // "4" from "color_4", and an unchecked one contributes "-1". A checked toggle whose
            // name has no '_' throws IndexOutOfRangeException.
            list.Add(toggle.value ? toggle.name.Split(new char[1] { '_' })[1] : "-1");
        }
        if (list.Count == 0 && this.inputItemName.value.Trim().Length == 0)
        {
            return;
        }
        Facade.Instance.SendNotification(SellHallNotes.GET_AUCTION_INFO_BY_SEARCH, list);

        OnClickedCancel(null);
    }
}
