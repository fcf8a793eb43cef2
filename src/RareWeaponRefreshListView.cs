/*
 * Fills the refresh page's weapon list from a practice info reply, one RareWeaponRefreshListItem
 * per entry whose refresh config is found. Rows are cloned from the hidden template the first time
 * they are needed and reused by position on later calls.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using NetProtocol;
using Config;

public class RareWeaponRefreshListView : MonoBehaviour 
{
    public UIScrollView nScroll;

    public GameObject nItem;

    /// <summary>
    /// Rows kept across SetInfo calls, in the order they were created.
    /// </summary>
    List<RareWeaponRefreshListItem> nItemList = new List<RareWeaponRefreshListItem>();

    void Start()
    {
        nItem.SetActive(false);
    }

    public void SetInfo(GodWeaponPracInfoResp resp)
    {
        if (resp != null)
        {
            if (resp.god_weapon_prac_infos.Length > 0)
            {
                for (int i = 0; i < resp.god_weapon_prac_infos.Length; i++ )
                {
                    // An entry with no refresh config is skipped, but its index still counts
                    // toward the spacing of rows created later.
                    RefreshGodWeaponDataCfg cfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetRefreshRareWeaponCfg(resp.god_weapon_prac_infos[i].cfg_id);
                    if (cfg != null)
                    {
                        GameObject go = null;
                        RareWeaponRefreshListItem item = null;
                        if (i >= nItemList.Count)
                        {
                            Vector3 pos = nItem.transform.localPosition;
                            // Each new row sits 115 units below the template per index, so index 2
                            // lands 230 units down.
                            pos.y = pos.y - 115 * i;
                            go = (GameObject)Instantiate(nItem);
                            item = go.GetComponent<RareWeaponRefreshListItem>();
                            go.transform.parent = nItem.transform.parent;
                            go.transform.localScale = nItem.transform.localScale;
                            go.transform.localPosition = pos;
                            nItemList.Add(item);
                        }
                        else
                        {
                            go = nItemList[i].gameObject;
                            item = nItemList[i];
                        }
                        go.SetActive(true);
                        item.SetInfo(cfg, resp.god_weapon_prac_infos[i]);
                    }
                }
            }
        }
    }
}
