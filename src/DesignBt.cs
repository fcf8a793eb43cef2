/*
 * Drives one title row in the title list. It shows the title's name and description, sends acquire
 * or equip requests for it, and passes clicks to the owning panel's Select. setInfo reads the
 * player's state and progress for the title and turns them into the visible state widget and a
 * sort weight kept in mRange. Rows that pass isUpdate are collected in a static list ordered by
 * that weight. SetPosDesign then stacks the rows in that order and empties the list, so every row
 * must be registered before that call.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class DesignBt : MonoBehaviour
{
    public UISprite nDesignSpr;
    public UILabel nDesignName;
    public UILabel nDec;
    public UISprite nStateSpr;
    public UIButton nStateShowBt;
    public UIButton nStateGetBt;
    public UISlider nStateSlider;
    public DesignNamePanel nParentPanel;
    public Titlecfg nTitlecfg;
    public UILabel nProcess;
    public int mRange;
    public UISprite nShine;
    /// <summary>
    /// Shared by all rows; between RangeDesign calls and the next SetPosDesign it holds the rows in
    /// descending mRange order.
    /// </summary>
    private static List<DesignBt> mListDesign = new List<DesignBt>();

    /// <summary>
    /// 按排序结果排列称号按钮
    /// </summary>
    public static void SetPosDesign(Vector3 pos, float y)
    {
        Vector3 temp = Vector3.zero;
        for (int i = 0; i < mListDesign.Count; i++)
        {
            temp = pos;
            // Each row sits y below the one before it, e.g. with y = 140 the third row (i = 2) is
            // 280 under pos.
            temp.y = temp.y - i * y;
            mListDesign[i].transform.localPosition = temp;
        }
        // Because the list is emptied here, a later rebuild must register every row again before
        // positioning.
        mListDesign.Clear();
    }

    public void RangeDesign()
    {
        bool isInsert = false;
        // Inserts before the first row with a lower weight, so rows with equal weights keep their
        // arrival order; e.g. weights [100, 80, 0] plus a new 50 give [100, 80, 50, 0].
        for (int i = 0; i < mListDesign.Count; i++)
        {
            if (mRange > mListDesign[i].mRange)
            {
                isInsert = true;
                mListDesign.Insert(i, this);
                break;
            }
        }
        if (!isInsert)
            mListDesign.Add(this);
    }

    public void GetTitle()
    {
        AcquireTitleReq req = new AcquireTitleReq();
        req.title_id = nTitlecfg.id;
        ProtocolManager.instance.SendMessage(13104, req);
        // Lowers the manager's count of claimable titles, which clears the red point once the
        // count reaches zero.
        ManagerTemplate<DesignManager>.instance.Refresh();
        nParentPanel.Select(this);
        nShine.gameObject.SetActive(false);
    }

    public void ShowTitle()
    {
        EquipTitleReq req = new EquipTitleReq();
        req.title_id = nTitlecfg.id;
        ProtocolManager.instance.SendMessage(13105, req);
        nParentPanel.Select(this);
    }

    private void setState(int sta, int num = -1)
    {
        nStateGetBt.gameObject.SetActive(false);
        nStateShowBt.gameObject.SetActive(false);
        nStateSpr.gameObject.SetActive(false);
        nStateSlider.gameObject.SetActive(false);
        // Every widget is hidden and the weight reset first, so only the branch taken below
        // decides what shows; a state with no branch leaves the row blank with weight 0.
        mRange = 0;
        // A num of -1 means no progress number was given, so each state gets a fixed look and
        // weight.
        if (num == -1)
        {
            if (sta == 0)
            {
                nStateSlider.gameObject.SetActive(true);
                nStateSlider.value = 0f;
                nProcess.text = "0/1";
            }
            else if (sta == 1)
            {
                nStateSpr.gameObject.SetActive(true);
                nStateSpr.spriteName = "CH_BJ_04";
                mRange = 100;
            }
            else if (sta == 2)
            {
                nStateSpr.gameObject.SetActive(true);
                nStateSpr.spriteName = "CH_BK_04";
                mRange = 50;
            }
            else if (sta == 3)
            {
                nStateSpr.gameObject.SetActive(true);
                nStateSpr.spriteName = "CH_BJ_06";
                mRange = -1;
            }
        }
        else if (sta == 0)
        {
            // Progress at or past the target makes the title claimable; otherwise the slider shows
            // the fraction and the weight equals the progress, e.g. 3 of 10 gives value 0.3, text
            // "3/10" and weight 3.
            if (num >= nTitlecfg.condition.num)
            {
                nStateGetBt.gameObject.SetActive(true);
                nShine.gameObject.SetActive(true);
                mRange = 80;
            }
            else
            {
                nStateSlider.gameObject.SetActive(true);
                nStateSlider.value = num / (float)nTitlecfg.condition.num;
                nProcess.text = num.ToString() + "/" + nTitlecfg.condition.num.ToString();
                mRange = num;
            }
        }
        else if (sta == 1)
        {
            nStateSpr.gameObject.SetActive(true);
            nStateSpr.spriteName = "CH_BJ_04";
            mRange = 100;
        }
        else if (sta == 2)
        {
            nStateShowBt.gameObject.SetActive(true);
            mRange = 80;
        }
    }

    public void setInfo(Titlecfg tc, bool isUpdate)
    {
        nDesignSpr.spriteName = tc.titleSceneId;
        nDesignSpr.MakePixelPerfect();
        nDesignName.text = tc.name;
        // Each '#' in the description becomes a line break.
        nDec.text = tc.desc.Replace("#", "\n");
        // Assigned before setState, because setState reads the target count from nTitlecfg.
        nTitlecfg = tc;
        int state = ManagerTemplate<PlayerManager>.instance.getTitleState(tc.id);
        setState(state, ManagerTemplate<PlayerManager>.instance.getCurProcessTitle(tc.condition.cond));
        if (isUpdate)
            RangeDesign();
    }

    void OnClick()
    {
        nParentPanel.Select(this);
    }
}
