/*
 * Builds the wear list from a GodArmorResp. It clones the hidden template nItem for each new row
 * and reuses rows made by earlier calls. Each row gets the config for its id and level. Shine is
 * passed on to every row built so far.
 */
using System;
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;

public class RareWearListView : MonoBehaviour
{
    public GameObject nItem;
    public UIScrollView nScroll;

    private List<RareWearListItem> nItemList = new List<RareWearListItem>();

    void Start()
    {
        // The template stays hidden, and each clone is turned on when it is used.
        nItem.SetActive(false);
    }

    public void Shine()
    {
        for(int i = 0; i < nItemList.Count ; i ++)
        {
            nItemList[i].Shine();
        }
    }

    public void SetInfo(GodArmorResp resp)
    {
        // A null or empty response leaves the existing rows as they are. Rows past the new count
        // are not hidden.
        if(resp != null && resp.item_infos.Length > 0)
        {
            for(int i = 0; i < resp.item_infos.Length ; i ++)
            {
                GodEquipData Cfg = CrossServiceBattleManager.instance.GetCfgByIDandLV(resp.item_infos[i].id, resp.item_infos[i].lv);
                // Entries with no config are skipped, with no row made or updated.
                if(Cfg != null)
                {
                    GameObject pagego = null;
                    RareWearListItem itemcp = null;
                    Vector3 vv;
                    if (i >= nItemList.Count)
                    {
                        vv = nItem.transform.localPosition;
                        // Rows are placed by entry index. For example, entry 3 sits 345 units
                        // below the template.
                        vv.y += -115 * i;
                        pagego = (GameObject)Instantiate(nItem);
                        itemcp = pagego.GetComponent<RareWearListItem>();
                        pagego.transform.parent = nItem.transform.parent;
                        pagego.transform.localScale = nItem.transform.localScale;
                        pagego.transform.localPosition = vv;
                        nItemList.Add(itemcp);
                    }
                    else
                    {
                        pagego = nItemList[i].gameObject;
                        itemcp = nItemList[i];
                    }
                    pagego.SetActive(true);
                    bool isOver = ((i == resp.item_infos.Length - 1));
                    itemcp.SetInfo(Cfg, resp.item_infos[i],isOver);
                }
            }
        }
    }

}
