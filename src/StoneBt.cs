/*
 * A gem cell that StonePanel uses in two roles: as an equipment socket, filled by SetInfoEx from
 * server cell info and mosaic config, or as a backpack gem, filled by SetInfo from an inventory
 * item. Both roles lazily build one item slot, and its click is routed to ClickBt. ClickBt moves
 * the shared highlight sprite onto this cell and reports the click to the parent panel. It then
 * removes the highlight again for a closed or invalid socket, or for an empty or unusable gem
 * cell. SetBackSpr must run first, or clicks never reach the parent.
 */
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;
using Config;

public class StoneBt : MonoBehaviour {

    private bool mIsUsable = true;



    public UISprite nMask;
    private CommonItemSlot mItemSlot;
    public GameObject itemPos;
    private GameObject nBackSpr;
    private StonePanel mParent;
    private int mType;
    public GemstoneCellInfo mGCI;
    public GemstoneCellMosaicCfg mGCMC;
    public InvGameItem mInvGameItem;
    public UILabel nItemName;

    /// <summary>
    /// Returns a color-tagged label for codes 3101 to 3105 and an untagged one for 3106; any other
    /// code gives an empty string, which blanks the name label.
    /// </summary>
    private string getItemName(int type)
    {
        if (type == 3101)
        {
            return "[ff0000]红宝石";
        }
        if (type == 3102)
        {
            return "[00ff00]绿宝石";
        }
        if (type == 3103)
        {
            return "[0000ff]蓝宝石";
        }
        if (type == 3104)
        {
            return "[ffff00]黄宝石";
        }
        if (type == 3105)
        {
            return "[ff00ff]紫宝石";
        }
        if (type == 3106)
        {
            return "七彩宝石";
        }
        return string.Empty;
    }

    /// <summary>
    /// The sprite and parent are shared by every cell of one grid; ClickBt skips the parent
    /// callback while nBackSpr is null.
    /// </summary>
    public void SetBackSpr(GameObject nSpr,int type,StonePanel parent)
    {
        nBackSpr = nSpr;
        mType = type;
        mParent = parent;
    }
    /// <summary>
    /// The slot is built only once and reused by later Set calls. A slot click enters ClickBt with
    /// a GameObject, while StonePanel's own calls pass null, and ClickBt uses that difference to
    /// decide whether tips are shown.
    /// </summary>
    private void CreateItem()
    {
        if (mItemSlot == null)
        {
            mItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(itemPos, UIManager.ObjectType.OT_ITEM);
            mItemSlot.border.gameObject.SetActive(false);
            mItemSlot.OnClickCommonItemSlot = ClickBt;
            mItemSlot.txtItemNum.text = string.Empty;
            mItemSlot.isNeedPress = true;
        }
    }
    public void SetInfoEx(GemstoneCellInfo gci, GemstoneCellMosaicCfg gcmc)
    {
        mGCI = gci;
        mGCMC = gcmc;
        CreateItem();
        // A goods_id of 0 marks an empty socket, so the slot is reset instead of showing an item.
        if (gci.goods_id != 0)
        {
            mItemSlot.UpdateSlotWithNum(gci.goods_id, Vector3.zero, -1, null, false);
            mItemSlot.border.gameObject.SetActive(false);
        }
        else
        {
            mItemSlot.ResetSlotStyle();
            mItemSlot.border.gameObject.SetActive(false);
        }
        // Only the first configured gem type names the cell, so gemstoneType needs at least one
        // entry.
        nItemName.text = getItemName(gcmc.gemstoneType[0].type);
        // The product is zero when either flag is zero; for example, is_open 1 with is_valid 0
        // gives 0, so the cell is masked.
        nMask.gameObject.SetActive((gci.is_open * gci.is_valid) == 0);
    }
    /// <summary>
    /// With mGCI and mInvGameItem both null, a cleared cell follows the backpack branch both here
    /// and in StonePanel.ClickBt; the slot itself is kept and only reset.
    /// </summary>
    public void Clear()
    {
        mInvGameItem = null;
        if (mItemSlot)
        {
            mItemSlot.ResetSlotStyle();
            mItemSlot.border.gameObject.SetActive(false);
            mItemSlot.equiMent10.SetActive(false);
        }
        mGCI = null;
    }
    public void SetRemovePos()
    {
        nBackSpr.gameObject.transform.localPosition = new Vector3(9999, 9999,1);
    }
    public void ClickBt(GameObject go)
    {
        if (nBackSpr!=null)
        {
            // The highlight is placed before the parent is told, and the branches below may still
            // move it away.
            nBackSpr.gameObject.transform.localPosition = this.gameObject.transform.localPosition;
            // A non-null go doubles as the show-tips flag, so calls with null never open the
            // compare tip.
            mParent.ClickBt(this,go!=null,mIsUsable);
        }
        if (mGCI != null)
        {
            // Closed or invalid socket: the tip is 4105 when not open, otherwise 4107 when the
            // parent has no equipped item, else 4106, and only on a real tap.
            if ((mGCI.is_open * mGCI.is_valid) == 0)
            {
                nBackSpr.gameObject.transform.localPosition = new Vector3(9999, 9999, 1);
                if (go!=null)
                {
                    if (mGCI.is_open==0)
                    {
                        TipsManager.ShowTip(4105);
                    }else
                    if (!mParent.isHaveGoods())
                    {
                        TipsManager.ShowTip(4107);

                    }else
                    {
                        TipsManager.ShowTip(4106);
                    }
                }
            }
        }else
        {
            if (nBackSpr != null)
            {
                // In a backpack cell, the highlight stays only on a usable gem.
                if (mInvGameItem==null||(!mIsUsable))
                {
                    SetRemovePos();
                }
            }
        }
    }
    /// <summary>
    /// isDisabled means "not usable here": the cell is grayed and its clicks carry mIsUsable =
    /// false.
    /// </summary>
    public void SetInfo(long id,InvGameItem igi=null,bool isTips=false,bool isDisabled=false)
    {
        mIsUsable = !isDisabled;
        // A GrayItem component is expected on this GameObject whenever isDisabled is true.
        var grayit=gameObject.GetComponent<GrayItem>();
        mInvGameItem = igi;
        CreateItem();
        if (igi!=null)
        {
            mItemSlot.UpdateCommonItemSlot(igi,isTips);
            mItemSlot.txtItemName.text = string.Empty;
            mItemSlot.border.gameObject.SetActive(false);
            mItemSlot.equiMent10.SetActive(false);
        }
        // A nonzero id overrides what the slot shows; with id 0 the equiMent10 marker is shown,
        // unless the disabled branch below hides it again.
        if (id!=0)
        {
            mItemSlot.UpdateSlotWithNum(id, Vector3.zero, -1, null, false);
        }else
        {
            mItemSlot.equiMent10.SetActive(true);
        }
        if (isDisabled)
        {
            grayit.playGray(false);
            mItemSlot.equiMent10.SetActive(false);
        }
    }
}
