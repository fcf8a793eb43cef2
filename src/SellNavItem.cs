/*
 * A top-level category button in the buy page's navigation. SetData binds a CfgAuction. A non-zero
 * type adds a sub button for that config, while type 0 checks its own toggle and fires a click at
 * once so that category loads first. The static lastClickedNavBtn tracks the selected button.
 * Clicking another button collapses and unchecks the previous one, then sends
 * GET_AUCTION_INFO_BY_NAV_BTN with this button's config.
 */
using Config;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class SellNavItem : MonoBehaviour
{
    public UIPlayTween tweenParent;
    public TweenScale tweenChild;
    public UILabel txtName;
    public GameObject childTemplate;
    public UIGrid subButtonList;

    CfgAuction curCfgData;
    public static SellNavItem lastClickedNavBtn;

    public void SetData(CfgAuction data){
        curCfgData = data;
        // Both tweens take the category's typeNo as their group.
        tweenParent.tweenGroup = data.typeNo;
        tweenChild.tweenGroup = data.typeNo;
        txtName.text = data.typeName;
        childTemplate.SetActive(false);
        if (data.type != 0)
        {
            UpdateSubButton(data);
        }
        else{
            gameObject.GetComponent<UIToggle>().value = true;
            // The GameObject argument is not read, so null is passed.
            OnClickedNavButton(null);
        }
    }

    void Start()
    {
        Pool.GetComponent<UIEventListener>(this.gameObject).onClick = OnClickedNavButton;
    }

    void OnDestroy()
    {
        // Cleared on destroy so a reopened panel doesn't compare against a destroyed button.
        lastClickedNavBtn = null;
    }

    public void OnClickedNavButton(GameObject go)
    {
        if (lastClickedNavBtn != null && lastClickedNavBtn != this)
        {
            // The previous button's expand tween is reversed only if its child part is active in
            // the hierarchy.
            if (lastClickedNavBtn.tweenChild.gameObject.activeInHierarchy)
            {
                 lastClickedNavBtn.tweenParent.Play(false);
            }
            lastClickedNavBtn.GetComponent<UIToggle>().value = false;
        }

        lastClickedNavBtn = this;

        Facade.Instance.SendNotification(SellHallNotes.GET_AUCTION_INFO_BY_NAV_BTN, this.curCfgData);
    }
    /// <summary>
    /// SellPageBuy calls this once for each further config with the same typeNo, adding one sub
    /// button per config.
    /// </summary>
    public void UpdateSubButton(CfgAuction data)
    {
        GameObject subItem = NGUITools.AddChild(childTemplate.gameObject.transform.parent.gameObject,childTemplate);
        subItem.GetComponent<SellSubItem>().SetData(data);
        subItem.SetActive(true);
        subButtonList.Reposition();
    }
}
