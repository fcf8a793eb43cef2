/*
 * Prompt dialog with up to three description labels, one or two buttons and an optional count
 * selector. Callers set the text with setDec and setBtName and the handlers with setEvent, and
 * getCurNum returns the chosen count, which is clamped against the maximum given to setBtName.
 * Disabling the dialog hides its icon and re-enables the background's button.
 */
using UnityEngine;
using PrireLin.Managers;

public class TiShiView : UIViewBase {


    public string nDataEx = string.Empty;
    //描述信息1所在位置
    public UILabel nDec0=null;
    //描述信息2所在位置
    public UILabel nDec1=null;
    public UILabel nDec2=null;
    //按钮描述1
    public UILabel nBtOneDec=null;
    public UILabel nBtTwoDec=null;
    //按钮组
    public UIButton nBtOne=null;
    public UIButton nBtTwo=null;
    //背景
    public BGTemplate nBG=null;
    //按钮一的位置
    public GameObject nOnePos=null;
    //按钮二的位置
    public GameObject nTwoPos=null;
    //选择面板
    public GameObject nTypePlane=null;
    //数量
    public UILabel nNum = null;
    //最大数量
    private int nMaxNum = 0;
    private int nCurNum = 1;
    //挑战次数和体力
    public UILabel nTiaoChi = null;
    public UILabel nTiLi = null;
    public GameObject nIcon = null;
    public int getCurNum()
    {
        return nCurNum;
    }


    public void ClickAdd()
    {
        nCurNum ++;
        UpdateLab();
    }
    public void ClickJian()
    {

        nCurNum--;
        UpdateLab();
    }
    void UpdateLab()
    {       
        // Clamps to the range 1 to nMaxNum; the upper check runs first, so with nMaxNum 0 the
        // count becomes 0.
        if (nCurNum >= nMaxNum)
        {
            nCurNum= nMaxNum;
        }
        else if (nCurNum<=1)
        {
            nCurNum =1;
        }
        nNum.text = nCurNum.ToString();
    }
    public void closeMySelf()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置按钮事件
    /// </summary>
    public void setEvent(UIEventListener.VoidDelegate one, UIEventListener.VoidDelegate two)
    {
        // Assigning onClick replaces any earlier handler on each button.
        Pool.GetComponent<UIEventListener>(nBtOne).onClick = one;
        Pool.GetComponent<UIEventListener>(nBtTwo).onClick = two;
    }
    /// <summary>
    /// 设置描述信息
    /// </summary>
    public void setDec(string dec, int type = 0,int color=0)
    {
        // The default colour is the cream tone; any nonzero color gives white instead.
        Color c = new Color(0.953f, 0.933f, 0.71f);
        if (color != 0)
        {
            c.r = 1;
            c.g = 1;
            c.b = 1;
        }
        nDec0.color = c;
        nDec1.color = c;
        nDec2.color = c;
        // All three labels are cleared so only the one picked by type shows; a type other than 0
        // to 2 leaves all of them empty.
        nDec0.text = string.Empty;
        nDec1.text = string.Empty;
        nDec2.text = string.Empty;
        if (type == 0)
        {
            nDec0.text = dec;
        }
        else if (type == 1)
        {
            nDec1.text = dec;
        }
        else if (type == 2)
        {
            nDec2.text = dec;
        }
    }
    /// <summary>
    /// 设置按钮文字
    /// </summary>
    public void setBtName(string one, int type = 0 , int maxNum = 0, int curNum = 1)
    {
        // Reuses the two-button setup, then moves button one to the single-button spot and hides
        // button two.
        setBtName(one, string.Empty, type, maxNum, curNum, string.Empty, string.Empty);
        nBtOne.gameObject.transform.localPosition = nOnePos.transform.localPosition;
        nBtTwo.gameObject.SetActive(false);
    }
    /// <summary>
    /// Runs whenever the dialog is disabled, including through closeMySelf.
    /// </summary>
    void OnDisable()
    {
        nIcon.SetActive(false);
        nBG.SetBtActive(true);
    }
    /// <summary>
    /// 设置按钮文字
    /// </summary>
    public void setBtName(string one, string two,int type = 0, int maxNum = 0, int curNum = 1, string ci="", string tiLi="")
    {
        // The two-button layout places button one at nTwoPos.
        nBtOne.gameObject.transform.localPosition = nTwoPos.transform.localPosition;
        nBtTwo.gameObject.SetActive(true);
        nBtOneDec.text = one;
        nBtTwoDec.text = two;
        nMaxNum = maxNum;

        // Type 1 shows the count panel; curNum is set after nMaxNum so UpdateLab clamps it against
        // the new maximum.
        nTypePlane.gameObject.SetActive(type == 1);
        nCurNum = curNum;
        UpdateLab();
        nTiaoChi.text = ci;
        nTiLi.text = tiLi;
    }
}
