/*
 * Popup that shows a transferred item's icon, its name with the strengthen level, and a list of
 * property gains; the confirm button hides it. SetInfo builds its item slot the first time it is
 * called and reuses it after that.
 */
using UnityEngine;
using System.Collections.Generic;

public class CraftPageTransferCompleteView : MonoBehaviour 
{

    public UIButton nConfirmBt;
    public UILabel nNameLabel;
    public UILabel nPropertyLabel;
    public GameObject nicoPos;


    CommonItemSlot mItemSlot;

	void Start () {
        Pool.GetComponent<UIEventListener>(nConfirmBt).onClick = ClickBtConfirm;

	}

    void ClickBtConfirm(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void SetInfo(InvGameItem item)
    {
        if (item != null)
        {
            // The slot is created once and given nicoPos's parent, local position and scale, so it
            // sits where nicoPos marks.
            if(mItemSlot == null)
            {
                mItemSlot = UIManager.instance.createItemSlot(nicoPos, UIManager.ObjectType.OT_ITEM);
                mItemSlot.gameObject.transform.parent = nicoPos.transform.parent;
                mItemSlot.gameObject.transform.localPosition = nicoPos.transform.localPosition;
                mItemSlot.gameObject.transform.localScale = nicoPos.transform.localScale;
            }
            mItemSlot.UpdateCommonItemSlot(item);
            // The name is the config goods name plus the strengthen level, e.g. "Sword+5".
            nNameLabel.text = item.itemcfg.goodsName + "+" + item.miteminfo.strengthen;


            nPropertyLabel.text = string.Empty;
            nPropertyLabel.text += "属性提升\n";
            List<ItemManager.ItemProperty> tmplist = new List<ItemManager.ItemProperty>();
            // Items of type 11 or 13 get only the header line and no properties.
            if (item.itemcfg.type != 11 && item.itemcfg.type != 13)
            {
                tmplist = ManagerTemplate<ItemManager>.instance.FormatItemProperty(item.itemcfg.equipAttr.addProperty);
                // Strengthened items with a property list are formatted from that list together
                // with the config properties; other items use only the config properties.
                if (item.miteminfo != null && item.miteminfo.strengthen > 0 && item.miteminfo.property_list.Length > 0)
                {
                    List<NetProtocol.GoodsPropertyList> Properties = new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                    tmplist = ManagerTemplate<ItemManager>.instance.FormatEquipProperty_sunny(item.itemcfg.equipAttr.addProperty, Properties, true);
                }
            }

            // Each entry except the last ends with a newline, so three entries produce two line
            // breaks.
            int k = 1;
            foreach (ItemManager.ItemProperty e in tmplist)
            {
                if(k < tmplist.Count)
                {
                    nPropertyLabel.text += "[c0b7a3]" + e.key + "[-]" + "[f0e5cc]" + e.value + "[-]" + "\n";
                    k++;
                }
                else
                {
                    nPropertyLabel.text += "[c0b7a3]" + e.key + "[-]" + "[f0e5cc]" + e.value + "[-]" ;
                }
                 
            }

          
        }
    }
}
