/*
 * Shows the detail side of the refresh page for one weapon: picture, power, lock message, refresh
 * mode controls and one row per current attribute. SetInfo first sorts the reply's current and
 * previous attribute arrays by index, in place. It then passes the reply and a row index to each
 * RareWeaponRefreshPropertyItem, so rows follow ascending index. Rows are cloned from a hidden
 * template on demand and reused on later calls.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using NetProtocol;
using Config;

public class RareWeaponRefreshInfo : MonoBehaviour 
{
    public RareWeaponRefreshMode nRareRefreshMode;
    public TextureAssetLoader nRareWeaponTex;
    public UISprite nLockSp;
    public UILabel nPowertxt;
    public UIButton nDesBt;
    public GameObject nTips;

    public GameObject nItem;
    public GameObject nRefreshObj;
    public UILabel nLocktxt;

    /// <summary>
    /// Pool of cloned rows, kept across SetInfo calls; entries are appended in order, so entry i is
    /// the row for position i.
    /// </summary>
    List<RareWeaponRefreshPropertyItem> nItemList = new List<RareWeaponRefreshPropertyItem>();

    void Start()
    {
        UIEventListener.Get(nDesBt.gameObject).onClick = ClickDesBt;
        nItem.SetActive(false);
    }

    private void ClickDesBt(GameObject go)
    {
        string tab = "1、神兵满级后开启洗练功能\n" +
                       "2、洗练后，神兵的若干属性会进行随机的[00ff00]提高[-]与[00ff00]减少[-]\n" +
                       "3、选择[00ff00]保存[-]，可将该次洗练出的属性累计到装备上；\n若不点击保存再次点击洗练，则失去本次洗练属性\n" +
                       "4、玩家可以使用[00ff00]元宝洗练[-]，保证洗练属性[00ff00]不会减少[-]\n" +
                       "5、洗练至上限的属性不会再次下降";

        // Shows the help text at the nTips object's position within its parent.
        TextTip.show(tab, nTips.transform.parent, nTips.transform.localPosition,true);
    }

    public void SetInfo(RefreshGodWeaponDataCfg cfg, GodWeaponPracInfo resp)
    {
        nRareWeaponTex.SetAsset(cfg.upPic);
        // State 0 greys the picture and shows the first lock message. State 1 shows the refresh
        // controls. State 2 shows the second lock message.
        nRareWeaponTex.GetComponent<GrayItem>().playGray((resp.state == 0));

        nPowertxt.text = "[b]战力 ：" + resp.power.ToString();

        nRefreshObj.SetActive(resp.state == 1);
        nLocktxt.gameObject.SetActive(resp.state != 1);
        if(resp.state == 0)
        {
            nLocktxt.text = "将该神兵升级到满级，即可进行操作";
        }
        else if(resp.state == 2)
        {
            nLocktxt.text = "该神兵已经洗练到上限值";
        }

        // True when the previous refresh left any nonzero attribute value; the mode control
        // receives this as its second argument.
        bool isHavelaybel = false;
        foreach(PlayerChangeInt64 da in resp.last_attrs)
        {
            if (da.data != 0)
            {
                isHavelaybel = true;
                break;
            }
        }

        PlayerChangeInt64 temp = new PlayerChangeInt64();
        // Bubble sort by index that swaps array elements in place, so the caller's reply object is
        // reordered too.
        for (int i = 0; i < resp.cur_attrs.Length - 1; ++i)
        {
            for (int j = 0; j < resp.cur_attrs.Length - i - 1; ++j)
            {
                if (resp.cur_attrs[j].index > resp.cur_attrs[j + 1].index)
                {
                    temp = resp.cur_attrs[j];
                    resp.cur_attrs[j] = resp.cur_attrs[j + 1];
                    resp.cur_attrs[j + 1] = temp;
                }
            }
        }

        PlayerChangeInt64 temp2 = new PlayerChangeInt64();
        if (resp.last_attrs.Length > 0)
        {
            for (int i = 0; i < resp.last_attrs.Length - 1; ++i)
            {
                for (int j = 0; j < resp.last_attrs.Length - i - 1; ++j)
                {
                    if (resp.last_attrs[j].index > resp.last_attrs[j + 1].index)
                    {
                        temp2 = resp.last_attrs[j];
                        resp.last_attrs[j] = resp.last_attrs[j + 1];
                        resp.last_attrs[j + 1] = temp2;
                    }
                }
            }
        }

        nRareRefreshMode.SetInfo(cfg, isHavelaybel);
        bool lab = resp.last_attrs.Length > 0;
        if (resp.cur_attrs.Length > 0)
        {
            int id = -1;
            for (int i = 0; i < resp.cur_attrs.Length; i++)
            {
                GameObject go = null;
                RareWeaponRefreshPropertyItem item = null;
                if (i >= nItemList.Count)
                {
                    // New rows sit 40 units below the template per index, so row 3 lands 120 units
                    // lower.
                    Vector3 pos = nItem.transform.localPosition;
                    pos.y = pos.y - 40 * i;
                    go = (GameObject)Instantiate(nItem);
                    item = go.GetComponent<RareWeaponRefreshPropertyItem>();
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
                // lab tells each row whether previous attributes exist. id ends as the last filled
                // index, so the loop below hides every pooled row after it.
                item.SetInfo(resp, i, cfg, lab);
                id = i;
            }
            for(int i = 0; i < nItemList.Count; i ++)
            {
                if(i > id)
                {
                    nItemList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
