/*
 * Displays one chosen item's icon and count. ItemID returns the item's config id, or 0 when no
 * item or config is held.
 */
using PrireLin.Managers;
using UnityEngine;

public class SettingItemView : MonoBehaviour {
    public UILabel txtItemCount;
    public UISprite spItemIcon;
    private InvGameItem curItem;

    public int ItemID
    {
        get
        {
            if (curItem != null && curItem.itemcfg != null)
            {
                return curItem.itemcfg.id;
            }
            return 0;
        }
    }

    public void SetData(InvGameItem item) {
        curItem = item;
        // A null item, or one without config, hides both icon and count. curItem is still stored,
        // so ItemID returns 0.
        if (item != null && curItem.itemcfg != null) {
            spItemIcon.active = true;
            txtItemCount.active = true;
            txtItemCount.text = item.miteminfo.total.ToString();
            ManagerTemplate<AniResManager>.instance.SetItemIcon(spItemIcon, item.itemcfg.icon);

        }
        else {
            spItemIcon.active = false;
            txtItemCount.active = false;
        }
    }

}
