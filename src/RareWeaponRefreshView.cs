/*
 * Controls the refresh screen. Enabling it requests refresh info. UpdatePanel receives the full
 * response, picks which weapon entry to show, fills the list and passes that entry with its config
 * to the info view. The chosen config is shared through
 * CrossServiceBattleManager.ChoiceRareWeaponRefresh, so list clicks through ClickItemForRefresh
 * and later updates keep the same choice. When isNeighboodCom is set, the choice comes once from
 * ChoiceRareWeaponPra instead.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponRefreshView : UIViewBase
{
    public RareWeaponRefreshListView nRareListView;
    public RareWeaponRefreshInfo nRareInfoView;

    private RefreshGodWeaponDataCfg nItemCfg;
    /// <summary>
    /// Holds the last full response. ClickItemForRefresh searches it, so UpdatePanel must have
    /// stored one first.
    /// </summary>
    private GodWeaponPracInfoResp nRespAll;

    void OnEnable()
    {
        Facade.Instance.SendNotification(RareWeaponCommand.NAME, null, "RARE_WEAPON_REFRESH_INFO_REQ");
    }

    private void SetInfo(GodWeaponPracInfo resp)
    {
        // The info view is not filled until a config has been chosen.
        if (nItemCfg != null)
        {
            nRareInfoView.SetInfo(nItemCfg, resp);
        }
    }

    public void ClickItemForRefresh()
    {
        // Reads the choice the list wrote before calling this. If the stored response has no entry
        // for it, the view is left as it is.
        nItemCfg = CrossServiceBattleManager.instance.ChoiceRareWeaponRefresh;
        GodWeaponPracInfo Info = GetClickItemResp();
        if (Info != null)
        {
            SetInfo(Info);
        }
    }

    public void UpdatePanel(GodWeaponPracInfoResp Resp)
    {
        if (nRareListView != null && Resp != null)
        {
            nRespAll = Resp;
            GodWeaponPracInfo Info = GetCurrentResp(Resp);

            if (Info != null)
            {
                // When opened from the neighbouring screen, GetCurrentResp has already set
                // nItemCfg, so the choice is not overwritten. The flag is then cleared so it
                // applies only once.
                if (!CrossServiceBattleManager.instance.isNeighboodCom)
                {
                    // With no shared choice yet, the config of the entry GetCurrentResp picked is
                    // used and shared. When nItemCfg was null, that entry is the first one.
                    if (CrossServiceBattleManager.instance.ChoiceRareWeaponRefresh == null)
                    {
                        nItemCfg = CrossServiceBattleManager.instance.GetRefreshRareWeaponCfg(Info.cfg_id);
                        CrossServiceBattleManager.instance.ChoiceRareWeaponRefresh = nItemCfg;
                    }
                    else
                    {
                        nItemCfg = CrossServiceBattleManager.instance.ChoiceRareWeaponRefresh;
                    }
                }
                
                CrossServiceBattleManager.instance.isNeighboodCom = false;
                nRareListView.SetInfo(Resp);
                SetInfo(Info);
            }
        }
    }

    private GodWeaponPracInfo GetCurrentResp(GodWeaponPracInfoResp resp)
    {
        // Returns null if the list is empty or the chosen config has no matching entry.
        if (resp.god_weapon_prac_infos.Length > 0)
        {
            // Coming from the neighbouring screen, nItemCfg is replaced by the refresh config for
            // the weapon chosen there, if such a config exists.
            if (CrossServiceBattleManager.instance.isNeighboodCom && CrossServiceBattleManager.instance.ChoiceRareWeaponPra != null)
            {
                RefreshGodWeaponDataCfg cfg = CrossServiceBattleManager.instance.GetRefreshRareWeaponCfg(CrossServiceBattleManager.instance.ChoiceRareWeaponPra.id);
                if (cfg != null)
                {
                    nItemCfg = cfg;
                    CrossServiceBattleManager.instance.ChoiceRareWeaponRefresh = nItemCfg;
                }
            }

            if (nItemCfg != null)
            {
                for (int i = 0; i < resp.god_weapon_prac_infos.Length; i++)
                {
                    if (resp.god_weapon_prac_infos[i].cfg_id == nItemCfg.id)
                    {
                        return resp.god_weapon_prac_infos[i];
                    }
                }
            }
            else
            {
                // With no choice yet, the first entry is used.
                return resp.god_weapon_prac_infos[0];
            }
                
        }
        return null;
    }

    private GodWeaponPracInfo GetClickItemResp()
    {
        // nRespAll must be set. An empty response or no choice returns null.
        if(nRespAll.god_weapon_prac_infos.Length > 0 && nItemCfg != null)
        {
            for(int i = 0; i < nRespAll.god_weapon_prac_infos.Length ; i ++)
            {
                if(nRespAll.god_weapon_prac_infos[i].cfg_id == nItemCfg.id)
                {
                    return nRespAll.god_weapon_prac_infos[i];
                }
            }
        }
        return null;
    }
    
}
