/*
 * Shows guide entries grouped by type. Start creates one navigation button for each distinct
 * Secretary id, and picking a type fills a pooled list of MiShuBT rows with every row of that id.
 * OnEnable refreshes the player's level, power and recommended power, then redraws the current
 * type. The type number a button produces is its position in the navigation list, and
 * CreateMiShuBT matches that number against Secretary.id.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PureMVC.Patterns;

public class MiShuPanel : MonoBehaviour
{
    public GameObject tempBt;
    public GameObject tempNavBt;
    public UIGrid navBtGrid;
    public UIScrollView nSV;
    int mCurType;
    public UILabel nLv;
    public UILabel nZhanLi;
    public UILabel nDec;
    List<MiShuBT> mMiShuBTList = new List<MiShuBT>();
    List<UIButton> nUIBt = new List<UIButton>();

    void Start()
    {
        //创建导航按钮
        for (int i = 0; i < ManagerTemplate<RewardManager>.instance.nSecretaryTbl.data.Count; i++)
        {
            Secretary cfgData = ManagerTemplate<RewardManager>.instance.nSecretaryTbl.data[i];
            // Buttons are named by id, so each id gets one button, in order of first appearance,
            // even when many rows share it.
            int index = nUIBt.FindIndex((e) => { return e.gameObject.name == cfgData.id.ToString(); });
            if (nUIBt.Count == 0 || index == -1)
            {
                GameObject go = NGUITools.AddChild(navBtGrid.gameObject, tempNavBt);
                UIButton bt = go.GetComponent<UIButton>();
                bt.SetButtonLabel(cfgData.btnName, true);
                go.name = cfgData.id.ToString();
                nUIBt.Add(bt);
                // Clicks go to ClickTypeBt, which finds the clicked button's index.
                Pool.GetComponent<UIEventListener>(bt).onClick = ClickTypeBt;
            }

        }
        navBtGrid.Reposition();
        tempNavBt.gameObject.SetActive(false);
    }

    string getDec(int cer, int sex)
    {
        // Builds a head key, e.g. career 200 with sex 1 gives "HEAD_MAGIC_MAN"; other careers add
        // no part, and any sex but 1 adds "WOMAN".
        string str = "HEAD_";
        if (cer == 100)
        {
            str += "WARRIOR_";
        }
        else if (cer == 200)
        {
            str += "MAGIC_";
        }
        else if (cer == 300)
        {
            str += "TAOIST_";
        }

        if (sex == 1)
        {
            str += "MAN";
        }
        else
        {
            str += "WOMAN";
        }
        return str;
    }


    /// <summary>
    /// 选择类型
    /// </summary>
    /// <param name="i">类型值</param>
    public void SetType(int i)
    {
        mCurType = i;
        for (int j = 0; j < nUIBt.Count; j++)
            nUIBt[j].gameObject.GetComponent<UIToggle>().value = (j == i);

        CreateMiShuBT(mCurType);
    }

    void OnEnable()
    {
        nLv.text = "Lv" + PlayerManager.me.lv;

        nZhanLi.text = PlayerManager.me.power.ToString();
        int rePower = ManagerTemplate<PlayerManager>.instance.GetPlayerlvCfg(PlayerManager.me.lv, PlayerManager.me.career).mpRecPow;
        nDec.text = rePower.ToString();
        CreateMiShuBT(mCurType);
    }

    void ClickTypeBt(GameObject go)
    {
        for (int j = 0; j < nUIBt.Count; j++)
        {
            if (go == nUIBt[j].gameObject)
            {
                // Clicking the type already shown does nothing.
                if (mCurType != j)
                    CreateMiShuBT(j);
                break;
            }
        }
    }

    public void CreateMiShuBT(int typeId)
    {
        tempBt.SetActive(false);
        int index = 0;
        // All pooled rows are hidden first so rows from the previous type don't remain.
        for (int j = 0; j < mMiShuBTList.Count; j++)
            mMiShuBTList[j].gameObject.SetActive(false);
        for (int i = 0; i < ManagerTemplate<RewardManager>.instance.nSecretaryTbl.data.Count; i++)
        {
            GameObject to = null;
            MiShuBT ms = null;
            Secretary mScret = ManagerTemplate<RewardManager>.instance.nSecretaryTbl.data[i];
            if (mScret.id == typeId)
            {
                // New rows go 130 units further below the template for each index; a reused row
                // keeps the spot it got when it was created at that index.
                if (index >= mMiShuBTList.Count)
                {
                    Vector3 pos = tempBt.transform.localPosition;
                    pos.y -= 130 * index;
                    to = ((GameObject)GameObject.Instantiate(tempBt));
                    ms = to.GetComponent<MiShuBT>();
                    to.transform.parent = tempBt.transform.parent;
                    to.transform.localScale = tempBt.transform.localScale;
                    to.transform.localPosition = pos;
                    mMiShuBTList.Add(ms);
                }
                else
                {
                    to = mMiShuBTList[index].gameObject;
                    ms = mMiShuBTList[index];

                }
                ms.setInfo(mScret);
                to.SetActive(true);
                index++;
            }
        }
        nSV.ResetPosition();
        mCurType = typeId;
    }
}
