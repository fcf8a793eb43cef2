/*
 * A sub-category button created by SellNavItem. SetData shows the config's sub-type name on both
 * labels. A click sends GET_AUCTION_INFO_BY_SUB_BTN with this component itself, and the mediator
 * reads both its config and its toggle.
 */
using Config;
using PureMVC.Patterns;
using UnityEngine;

public class SellSubItem : MonoBehaviour
{
    public UILabel  txtButtonName;
    public UILabel txtButtonName1;
    public CfgAuction curCfgData;
	

	void Start () {
        Pool.GetComponent<UIEventListener>(this.gameObject).onClick = OnClickedButton;
	}

    void OnClickedButton(GameObject go)
    {
        Facade.Instance.SendNotification(SellHallNotes.GET_AUCTION_INFO_BY_SUB_BTN, this);
    }


    public void SetData(CfgAuction data){
        this.curCfgData = data;
        this.txtButtonName.text = data.subTypeName;
        this.txtButtonName1.text = data.subTypeName;
    }
}
