/*
 * Shows a role's body, weapon and wing pictures from its list of outlook properties. Each part's
 * id comes from the last outlook entry for that property. The body uses the fashion id when there
 * is one, otherwise the clothes id. A part whose id is 0 is hidden, otherwise its loader is given
 * the id as its asset name.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

/// <summary>
/// The big picture of a role as its outlooks show it: body (clothes, a fashion over them), weapon
/// and wing, each a texture named by the outlook's id.
/// </summary>
public class RoleEquipView : MonoBehaviour
{
    public TextureAssetLoader BodyAssetLoader;
    public TextureAssetLoader WeaponAssetLoader;
    public TextureAssetLoader WingAssetLoader;

    public void UpdateEquipView(PlayerVO vo)
    {
        if (vo == null)
        {
            return;
        }
        OutlookPopertyList[] outlooks = vo.playerInfo.outlook_property;
        // A role with no outlook array gets an empty list, which hides all three parts.
        UpdateRoleView(outlooks == null ? new List<OutlookPopertyList>() : new List<OutlookPopertyList>(outlooks), vo.career, vo.sex);
    }

    public void UpdateRoleView(List<OutlookPopertyList> outlooks, int career, int sex)
    {
        long clothes = 0;
        long fashion = 0;
        long weapon = 0;
        long wing = 0;
        foreach (OutlookPopertyList outlook in outlooks)
        {
            // A non-zero fashion_id takes precedence over the entry's cfg_id.
            long id = outlook.fashion_id != 0 ? outlook.fashion_id : outlook.cfg_id;
            // Property ids not listed here are ignored; a later entry for the same property
            // replaces an earlier one.
            switch ((PlayerData.OutlookProperty)outlook.property_id)
            {
                case PlayerData.OutlookProperty.OUTLOOK_PROPERTY_CLOTHES:
                    clothes = id;
                    break;
                case PlayerData.OutlookProperty.OUTLOOK_PROPERTY_FASHION_CLOTHES:
                    fashion = id;
                    break;
                case PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WEAPON:
                    weapon = id;
                    break;
                case PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WING:
                    wing = id;
                    break;
            }
        }
        SetPart(BodyAssetLoader, fashion != 0 ? fashion : clothes);
        SetPart(WeaponAssetLoader, weapon);
        SetPart(WingAssetLoader, wing);
    }

    private void SetPart(TextureAssetLoader loader, long id)
    {
        if (loader == null)
        {
            return;
        }
        // An id of 0 hides the part. Otherwise the loader is shown and given the id as text, for
        // example "1203".
        loader.gameObject.SetActive(id != 0);
        if (id != 0)
        {
            loader.SetAsset(id.ToString());
        }
    }
}
