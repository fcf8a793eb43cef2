/*
 * Shows one player's name, guild and look in a snapshot slot. Null shows a placeholder. The local
 * player gets a yellow name and their equipment from PlayerManager. Anyone else gets a green name
 * and a look built from the snapshot's outlook list.
 */
using NetProtocol;
using System.Collections.Generic;
using UnityEngine;

public class CampWarPlayerShotView : MonoBehaviour
{
    public UILabel txtPlayerName;
    public UILabel txtPlayerGuildName;
    public RoleEquipView roleview;
    /// <summary>
    /// Caches the last snapshot so that a repeated call for the same other player can skip the
    /// redraw.
    /// </summary>
    PlayerAllInfo myPlayerInfo = null;
    public void UpdatePlayerSnapshot(PlayerAllInfo playerinfo)
    {
        if (playerinfo == null)
        {
            txtPlayerName.text = "虚位以待";
            txtPlayerGuildName.text = string.Empty;
        }
        else if (playerinfo.id == PlayerManager.me.id)
        {
            // For the local player the view is redrawn on every call, because the equipment comes
            // from PlayerManager.PlayerVO and not from the snapshot.
            myPlayerInfo = playerinfo;
            if (myPlayerInfo != null)
            {
                if (txtPlayerName != null)
                {
                    txtPlayerName.text = "[ffff00]" + myPlayerInfo.nick_name + "[-]";
                }
                if (txtPlayerGuildName != null)
                {
                    txtPlayerGuildName.text = myPlayerInfo.guild_name;
                }
                if (roleview != null)
                {
                    roleview.UpdateEquipView(PlayerManager.PlayerVO);
                }
            }
        }
        else
        {
            // When playerinfo equals the cached value under !=, nothing is redrawn.
            if (myPlayerInfo != playerinfo)
            {
                myPlayerInfo = playerinfo;
                if (myPlayerInfo != null)
                {
                    if (txtPlayerName != null)
                    {
                        txtPlayerName.text = "[00ff00]" + myPlayerInfo.nick_name + "[-]";
                    }
                    if (txtPlayerGuildName != null)
                    {
                        txtPlayerGuildName.text = myPlayerInfo.guild_name;
                    }
                    if (roleview != null)
                    {
                        // The outlook array is copied into a list because UpdateRoleView takes a
                        // list.
                        List<OutlookPopertyList> showOutList = new List<OutlookPopertyList>(myPlayerInfo.outlook_property);
                        roleview.UpdateRoleView(showOutList, myPlayerInfo.career, myPlayerInfo.sex);
                    }
                }
            }
        }
    }
}
