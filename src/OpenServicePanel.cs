/*
 * Shows one toggle per ranked activity in the server's response, plus placeholder toggles for
 * configured activities not in it, and feeds the selected activity into the page clone. OnEnable
 * registers a listener for protocol 20011 and requests info 1001, and OnDisable removes the
 * listener. Each reply stores the response and runs RefreshToggles, which grows the toggle pools
 * and sets placeholder visibility and labels. It then selects a toggle: the last ranked one on the
 * first reply, otherwise whichever is already on.
 */
using System.Collections.Generic;
using NetProtocol;
using UnityEngine;
using Config;
using PrireLin.Managers;

public class OpenServicePanel : UIViewBase {

    public GameObject nToggleClone;
    public GameObject nHideToggleClone;
    public ClonePrefab nPageClone;
    public UIScrollView nScroToggle;
    public UIGrid nBaseGrid;
    public UIGrid nHideGrid;
    private bool isSameToggleTrue = false;
    private GetOpenActivityResp openserviceResp;
    private OpenServerActivityConfigTbl ostbl;
    /// <summary>
    /// Real toggles. toggleDesc holds two labels per entry, in the same order.
    /// </summary>
    private List<UIToggle> basetoggle = new List<UIToggle>();
    private List<GameObject> hidetoggle = new List<GameObject>();
    private List<UILabel> toggleDesc = new List<UILabel>();
    private int indexTrue = -1;
    /// <summary>
    /// Cleared after the first reply, so only that reply forces a selection and scroll.
    /// </summary>
    private bool isFirst = true;


    /// <summary>
    /// Runs after each CloneAllToggle and adds OnClickToggle to the onChange list of every toggle
    /// in the pool, including ones added on earlier replies.
    /// </summary>
    private void SetToggleForEach()
    {
        basetoggle.ForEach(e =>
            {
                EventDelegate.Add(e.onChange, OnClickToggle);
            }
        );
    }

    private void Start()
    {
        nToggleClone.SetActive(false);
        nHideToggleClone.SetActive(false);
    }

    void OnEnable()
    {
        // The listener is added before the request is sent. The config table is read on each
        // enable for the labels and the placeholder count.
        ProtocolManager.instance.AddProtocolListener(20011, GetRespToRefresh);
        ostbl = ManagerTemplate<NewActivityManager>.instance.getopenServerTbl;
        ManagerTemplate<NewActivityManager>.instance.GetOpenInfo(1001);
    }
    private void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(20011, GetRespToRefresh);
    }

    private void CloneAllToggle(GetOpenActivityResp info)
    {
        if (info != null)
        {
            for (int i = 0; i < info.open_activity_rank.Length; i++)
            {
                GameObject item = null;
                UIToggle itemtoggle = null;
                // Toggles are created only when the pool is short, placed 165 units right of the
                // template for each index. Existing ones are reused and reactivated.
                if (i >= basetoggle.Count)
                {
                    Vector3 localV = nToggleClone.transform.localPosition;
                    localV.x = localV.x + (165 * i);

                    item = GameObject.Instantiate(nToggleClone) as GameObject;
                    itemtoggle = item.GetComponent<UIToggle>();
                    item.transform.parent = nToggleClone.transform.parent;
                    item.transform.localScale = nToggleClone.transform.localScale;
                    item.transform.localPosition = localV;
                    basetoggle.Add(itemtoggle);
                    //抓取描述
                    UILabel label1 = item.GetComponentsInChildren<UILabel>(true)[0];
                    // The first two labels found, inactive ones included, are taken as the
                    // toggle's description pair. SetToggleDesc depends on this two-per-toggle
                    // layout.
                    UILabel label2 = item.GetComponentsInChildren<UILabel>(true)[1];
                    toggleDesc.Add(label1);
                    toggleDesc.Add(label2);

                }
                else
                {
                    item = basetoggle[i].gameObject;
                    itemtoggle = basetoggle[i];
                }
                item.SetActive(true);
            }
        }

        // Creates one placeholder per config row, using the same 165-unit spacing as the real
        // toggles.
        if (ostbl != null)
        {
            for (int i = 0; i < ostbl.data.Count; i++)
            {
                GameObject item = null;
                if (i >= hidetoggle.Count)
                {
                    Vector3 localV = nHideToggleClone.transform.localPosition;
                    localV.x = localV.x + (165 * i);
                    item = GameObject.Instantiate(nHideToggleClone) as GameObject;

                    item.transform.parent = nHideToggleClone.transform.parent;
                    item.transform.localScale = nHideToggleClone.transform.localScale;
                    item.transform.localPosition = localV; ;
                    hidetoggle.Add(item);
                }
                else
                {
                    item = hidetoggle[i].gameObject;
                }
                item.SetActive(true);
            }
        }
        SetToggleForEach();
        
	}

    private void GetRespToRefresh(params object[] args)
    {
        // The response is expected as the second argument. Any other type gives null and nothing
        // is refreshed.
        openserviceResp = args[1] as GetOpenActivityResp;
        if (openserviceResp != null)
        {
            RefreshToggles();
        }
    }

    private void RefreshToggles()
    {
        CloneAllToggle(openserviceResp);
        if (openserviceResp != null)
        {
            // Placeholders at indexes covered by the response are hidden and the matching real
            // toggle is shown. With 3 ranks and 7 config rows, toggles 0–2 and placeholders 3–6
            // are visible. With a null config table there are no placeholders and this loop does
            // nothing.
            for (int i = 0; i < hidetoggle.Count; i++)
            {
                if (i < openserviceResp.open_activity_rank.Length)
                {
                    hidetoggle[i].SetActive(false);
                    basetoggle[i].gameObject.SetActive(true);
                }
                else
                {
                    hidetoggle[i].SetActive(true);
                }
            }

            SetToggleDesc();
            if (isFirst)
            {
                // The last ranked entry is selected, and the scroll view moves in proportion to
                // its index.
                int isTrueEx = openserviceResp.open_activity_rank.Length - 1;
                basetoggle[isTrueEx].value = true;
                OnClickToggle();
                nScroToggle.Scroll(isTrueEx * 1.5f);
                isFirst = false;
            }
            else
            {
                OnClickToggle();
            }
        }
    }

    private void OnClickToggle()
    {
        if (openserviceResp != null)
        {
            // Every toggle that is on fills the page with its rank entry, passing the entry's
            // info.id as the page's activity index.
            for (int i = 0; i < basetoggle.Count; i++)
            {
                if (basetoggle[i].value)
                {
                    if (openserviceResp.open_activity_rank[i] != null)
                    {
                        nPageClone.SetActive(true);
                        OpenServicePage servicePage = (OpenServicePage)nPageClone.instance;
                        servicePage.SetInfo(openserviceResp.open_activity_rank[i].info.id, openserviceResp.open_activity_rank[i]);
                    }
                }
            }
        }
    }

    private void SetToggleDesc()
    {
        // Labels are written only when there are exactly two per toggle. Both labels of toggle j
        // get config row j's text, so i = 0 and 1 use row 0, and i = 2 and 3 use row 1.
        if (toggleDesc.Count % 2 == 0 && toggleDesc.Count / 2 == basetoggle.Count)
        {
            int j = 0;
            for (int i = 0; i < toggleDesc.Count; i++)
            {
                toggleDesc[i].text = ostbl.data[j].toggleDesc;
                if ((i + 1) % 2 == 0)
                {
                    j++;
                }
            }
        }
    }

    /// <summary>
    /// Turns every real toggle off.
    /// </summary>
    private void SetToggleFalse()
    {
        for (int i = 0; i < basetoggle.Count; i++)
        {
            basetoggle[i].value = false;
        }
    }
}
