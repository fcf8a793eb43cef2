/*
 * Runs the title panel. It totals the attribute bonuses of the player's owned, unexpired titles,
 * builds one DesignBt for each title the player's career can use, and shows the selected title's
 * bonuses next to those totals. _Init does a full build: it sorts rows by state through DesignBt's
 * shared list and selects the first row. UpdateTitle reruns _Init with nIsUpdate false, so rows
 * refresh in place, keep their order and keep the current selection. In the attribute data, a
 * typeMax of -2 prints as a percentage and any other negative typeMax prints no upper value.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class DesignNamePanel : Panel
{
    public UIScrollView nSv;
    public UISprite nDesignSpr;
    public GameObject nTempDesignBt;
    public RoleEquipView nRoleView;
    public GameObject nSelectMap;
    /// <summary>
    /// The currently selected row; a refresh selects it again so its text is redrawn.
    /// </summary>
    private DesignBt mDesignBt;
    public List<UILabel> nPro = new List<UILabel>();
    public List<UILabel> nProEx = new List<UILabel>();
    private List<DesignBt> mDesignBtList = new List<DesignBt>();
    /// <summary>
    /// True for a full build; UpdateTitle clears it for one pass, and _Init sets it back at the
    /// end.
    /// </summary>
    private bool nIsUpdate = true;
    /// <summary>
    /// Per-attribute totals keyed by display name, rebuilt by ClearDecPro and _Init.
    /// </summary>
    private Dictionary<string, TitleShowData> mDecPro = new Dictionary<string, TitleShowData>();

    public void Select(DesignBt db)
    {
        mDesignBt = db;
        Debug.Log(db.gameObject.transform.localPosition.ToString() + db.gameObject.name);
        // Moves the highlight marker onto the chosen row in world space.
        nSelectMap.transform.position = db.gameObject.transform.position;
        nDesignSpr.spriteName = db.nTitlecfg.titleSceneId;
        nDesignSpr.MakePixelPerfect();
        for (int i = 0; i < nPro.Count; i++)
        {
            nPro[i].text = string.Empty;
            nProEx[i].text = string.Empty;
        }
        // Works on a copy so that attributes added only for display never enter the stored totals.
        Dictionary<string, TitleShowData> allPro = new Dictionary<string, TitleShowData>(mDecPro);
        Dictionary<string, TitleShowData> curPro = new Dictionary<string, TitleShowData>();
        for (int i = 0; i < db.nTitlecfg.attrsShow.Count; i++)
        {
            TitleShowData show = db.nTitlecfg.attrsShow[i];
            if (show.typeCareer == PlayerManager.me.career || show.typeCareer == 0)
            {
                curPro[show.dec] = show;
                // An attribute missing from the totals still gets a row, showing 0 as its value;
                // the title's typeMax decides whether a range is printed.
                if (!allPro.ContainsKey(show.dec))
                {
                    TitleShowData empty = new TitleShowData();
                    empty.typeMin = 0;
                    empty.typeMax = show.typeMax;
                    allPro[show.dec] = empty;
                }
            }
        }
        int index = 0;
        string percent = string.Empty;
        foreach (KeyValuePair<string, TitleShowData> pair in allPro)
        {
            // Attributes beyond the label count are dropped; nProEx must have at least as many
            // labels as nPro.
            if (index >= nPro.Count)
                break;
            nPro[index].text = "[f4a100]" + pair.Key + "：[-][ffffb2]" + pair.Value.typeMin.ToString() + "[-]";
            // E.g. a total of 20 with typeMax 40 prints "20-40", while typeMax -1 prints just
            // "20".
            if (pair.Value.typeMax >= 0)
                nPro[index].text = nPro[index].text + "-[ffffb2]" + pair.Value.typeMax.ToString() + "[-]";
            if (curPro.ContainsKey(pair.Key))
            {
                // The selected title's own bonus follows in green, e.g. typeMin 5 with typeMax -2
                // gives "(+5%)", and typeMin 3 with typeMax 6 gives "(+3-6)".
                percent = curPro[pair.Key].typeMax != -2 ? string.Empty : "%";
                nProEx[index].text = "[00ff00](+" + curPro[pair.Key].typeMin.ToString() + percent;
                if (curPro[pair.Key].typeMax >= 0)
                    nProEx[index].text = nProEx[index].text + "-" + curPro[pair.Key].typeMax.ToString();
                nProEx[index].text += ")";
            }
            index++;
        }
    }

    public void ClosePlane()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Reward/DesignNamePanel");
    }

    public void UpdateTitle()
    {
        nIsUpdate = false;
        _Init();
    }

    private void _addPro(string key, int typeCareer, int num)
    {
        // Only attributes for the player's career or for all careers (0) are kept.
        if (typeCareer == PlayerManager.me.career || typeCareer == 0)
        {
            TitleShowData data = new TitleShowData();
            data.dec = key;
            data.typeCareer = typeCareer;
            data.typeMin = 0;
            data.typeMax = num;
            mDecPro[key] = data;
        }
    }

    private void ClearDecPro()
    {
        mDecPro.Clear();
        // Seeds the base rows. The three attack rows carry careers 100, 300 and 200, so only the
        // one for the player's career is kept. A typeMax of 0 prints as a range and -1 as a single
        // value.
        _addPro("物攻", 100, 0);
        _addPro("道攻", 300, 0);
        _addPro("魔攻", 200, 0);
        _addPro("物防", 0, 0);
        _addPro("魔防", 0, 0);
        _addPro("生命", 0, -1);
        _addPro("魔法", 0, -1);
        _addPro("暴击", 0, -1);
    }

    protected override void _Init()
    {
        ClearDecPro();
        for (int i = 0; i < ManagerTemplate<PlayerManager>.instance.nTitleInfoResp.owned.Length; i++)
        {
            TitleIdTime owned = ManagerTemplate<PlayerManager>.instance.nTitleInfoResp.owned[i];
            // A time of 0 counts as permanent; otherwise the title counts only while server time
            // is before it.
            if (owned.time == 0 || ManagerTemplate<TimeManager>.instance.CurServerTime() < owned.time)
            {
                Titlecfg cfg = ManagerTemplate<PlayerManager>.instance.GetTitleCfg(owned.id);
                for (int j = 0; j < cfg.attrsShow.Count; j++)
                {
                    if (cfg.attrsShow[j].typeCareer == PlayerManager.me.career || cfg.attrsShow[j].typeCareer == 0)
                    {
                        if (mDecPro.ContainsKey(cfg.attrsShow[j].dec))
                        {
                            TitleShowData sum = mDecPro[cfg.attrsShow[j].dec];
                            // Percent bonuses (typeMax -2) are kept out of the summed minimum, and
                            // only non-negative maxima are added.
                            if (cfg.attrsShow[j].typeMax != -2)
                                sum.typeMin += cfg.attrsShow[j].typeMin;
                            if (cfg.attrsShow[j].typeMax >= 0)
                                sum.typeMax += cfg.attrsShow[j].typeMax;
                        }
                        else
                        {
                            // A copy of the config entry is stored, so later titles add onto the
                            // copy.
                            TitleShowData copy = new TitleShowData();
                            copy.dec = cfg.attrsShow[j].dec;
                            copy.typeCareer = cfg.attrsShow[j].typeCareer;
                            copy.typeMin = cfg.attrsShow[j].typeMin;
                            copy.typeMax = cfg.attrsShow[j].typeMax;
                            mDecPro[cfg.attrsShow[j].dec] = copy;
                        }
                    }
                }
            }
        }
        nTempDesignBt.SetActive(false);
        nRoleView.UpdateEquipView(PlayerManager.PlayerVO);
        nDesignSpr.spriteName = "xx";
        int index = 0;
        for (int i = 0; i < ManagerTemplate<PlayerManager>.instance._titletpl.data.Count; i++)
        {
            Titlecfg cfg = ManagerTemplate<PlayerManager>.instance._titletpl.data[i];
            if (cfg.career != PlayerManager.me.career && cfg.career != 0)
                continue;
            // Rows are pooled by index. New rows are copies of the template under the same parent
            // and sit at its position until SetPosDesign moves them.
            if (mDesignBtList.Count <= index)
            {
                GameObject go = (GameObject)GameObject.Instantiate(nTempDesignBt);
                DesignBt bt = go.GetComponent<DesignBt>();
                mDesignBtList.Add(bt);
                go.transform.parent = nTempDesignBt.transform.parent;
                go.transform.localScale = nTempDesignBt.transform.localScale;
                go.transform.localPosition = nTempDesignBt.transform.localPosition;
            }
            GameObject item = mDesignBtList[index].gameObject;
            DesignBt designBt = mDesignBtList[index];
            item.SetActive(true);
            designBt.setInfo(cfg, nIsUpdate);
            // A full build selects the first row; a refresh selects the current row again so its
            // bonus text is redrawn.
            if (index == 0 && nIsUpdate)
                Select(designBt);
            else if (mDesignBt == designBt)
                Select(mDesignBt);
            index++;
        }
        // Sorting and the scroll reset run only on a full build, because only then did setInfo
        // register the rows in the shared list.
        if (nIsUpdate)
        {
            DesignBt.SetPosDesign(nTempDesignBt.transform.localPosition, 140f);
            nSv.ResetPosition();
        }
        nSelectMap.gameObject.SetActive(true);
        nIsUpdate = true;
    }
}
