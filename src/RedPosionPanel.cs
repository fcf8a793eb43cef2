/*
 * Shows one fixed item in a popup. It offers to use the item if the player has any, or to open the
 * shop if not. On each enable the item slot is filled and the button mode is chosen from the
 * inventory count. The confirm button acts on that mode, and the close button closes the panel.
 */
using UnityEngine;
using JsonFx.Json;
using PrireLin.Managers;
using Config;


public class RedPosionPanel : Panel {
    public GameObject nico;
    public UIButton nConfirmBt;
    public UIButton nCloseBt;
    public UILabel nItemName;
    public UILabel nButtonName;
    public UILabel nInfo;
    private CommonItemSlot mItem;
    private bool isRedHas = false;

    /// <summary>
    /// Item id used for the slot, the count check and the use call.
    /// </summary>
    long nItemID = 5101002;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nConfirmBt.gameObject).onClick = nConfirm;
        Pool.GetComponent<UIEventListener>(nCloseBt.gameObject).onClick = nClose;
    }

    void nConfirm(GameObject go)
    {
        // isRedHas is set only in SwitchMode on enable, so the item count is not rechecked at
        // click time.
        if (isRedHas)
        {
            ItemManager.instance.UseBackPackGoodsInOtherPanel(nItemID);
            nClose(null);
        }
        else
        {
            UIManager.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel", true,"0",0,null,100);
        }
        
    }

    void nClose(GameObject go)
    {
        UIManager.instance.CloseUIPanel(this);
    }

    void OnEnable()
    {
        SetInfo();
        SwitchMode();
    }

    void SetInfo()
    {
        // The slot is created once and reused on later enables; only its contents are refreshed.
        if (mItem == null)
        {
            mItem = UIManager.instance.createItemSlot(nico, UIManager.ObjectType.OT_ITEM);
            mItem.gameObject.transform.localPosition = nico.transform.localPosition;
            mItem.gameObject.transform.localScale = nico.transform.localScale;
            mItem.gameObject.transform.parent = nico.transform.parent;
        }
        mItem.UpdateSlotWithNum(nItemID, Vector3.zero, -1, null, true);
        nItemName.text = "消红药";
        nInfo.text = "红名将增加爆装概率";
    }

    void SwitchMode()
    {
        if (ItemManager.instance.SpecifyItemCount(nItemID) > 0)
        {
            nButtonName.text = "立即使用";
            isRedHas = true;
        }
        else
        {
            nButtonName.text = "立即购买";
            isRedHas = false;
        }
       
    }
}
