/*
 * Builds the mount list from MountManager data. SetInfo reads the stored server response and the
 * player's mount configs and fills one NewMountShowItem per config. It clones the hidden template
 * nItem when more rows are needed and reuses the clones kept in nItemList on later calls. Start
 * hides the template so that only the clones are visible.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using ProtoBuf;


public class NewMountShowView : MonoBehaviour
{
  
    NetProtocol.MountGetResp _resp;


    public GameObject nItem;

    private List<Config.Mountcfg> _cfgdata = new List<Config.Mountcfg>();
    private Config.MountcfgTbl Cfg;

    /// <summary>
    /// Each entry in this list lines up by index with the _cfgdata entry it shows.
    /// </summary>
    private List<NewMountShowItem> nItemList = new List<NewMountShowItem>();

    

    void Start()
    {
        nItem.SetActive(false);
    }


    public void SetInfo()
    {
        _resp = ManagerTemplate<MountManager>.instance.MountInfo;
        Cfg = ManagerTemplate<MountManager>.instance._mountTpl;

        if (_resp == null || Cfg == null)
        {
            return;
        }

        _cfgdata = ManagerTemplate<MountManager>.instance.GetMyMountCfg();

        if (_cfgdata == null)
        {
            return;
        }

        for (int i = 0; i < _cfgdata.Count; i++)
        {
            GameObject go = null;
            NewMountShowItem nNodeShow = null;

            // A new row is cloned only when the existing rows have run out. Otherwise the clone at
            // the same index is reused.
            if (i >= nItemList.Count)
            {
                Vector3 po = nItem.transform.localPosition;
                // Each new row sits 140 units below the template. For example, index 2 lands at
                // the template's y minus 280.
                po.y = po.y - 140 * i;
                go = GameObject.Instantiate(nItem) as GameObject;

                nNodeShow = go.GetComponent<NewMountShowItem>();

                // The parent and scale are copied from the template so the clone lays out in the
                // same container at the same size.
                go.transform.parent = nItem.transform.parent;
                go.transform.localScale = nItem.transform.localScale;

                go.transform.localPosition = po;
                nItemList.Add(nNodeShow);

            }
            else
            {
                go = nItemList[i].gameObject;
                nNodeShow = nItemList[i];
            }

            go.SetActive(true);
            nNodeShow.SetInfo(_resp, _cfgdata[i]);
        }
    }

}
