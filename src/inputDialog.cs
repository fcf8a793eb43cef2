/*
 * A reusable input dialog: callers set its text, its button labels and click handlers, and choose
 * a one-button or two-button layout. closeMySelf hides the dialog instead of destroying it.
 */
using UnityEngine;


public class inputDialog:UIViewBase
{
    public UIInput input;
    public UILabel nBtOneDec;
    public UILabel nBtTwoDec;
    public UIButton nBtOne;
    public UIButton nBtTwo;
    public GameObject nOnePos;
    public GameObject nTwoPos;

    public BGTemplate nBG;
    public void closeMySelf()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Assigns onClick directly, so each call replaces the handlers from any earlier use of the
    /// dialog.
    /// </summary>
    public void setEvent(UIEventListener.VoidDelegate one, UIEventListener.VoidDelegate two)
    {
        Pool.GetComponent<UIEventListener>(nBtOne).onClick = one;
        Pool.GetComponent<UIEventListener>(nBtTwo).onClick = two;
    }

    public void setDec(string dec)
    {
        input.value = dec;
    }

    /// <summary>
    /// Type 1 puts button one at nOnePos and hides button two. Any other type puts button one at
    /// nTwoPos and shows button two. Both labels are always set.
    /// </summary>
    public void setBtName(string one,string two,int type=0, int maxNum = 0, int curNum = 1,string ci="",string tiLi="")//type =1 , 没有右边的按钮
    { 
        if(type==1)
        {
            nBtOne.gameObject.transform.localPosition = nOnePos.transform.localPosition;
            nBtTwo.gameObject.SetActive(false);
        }
        else
        {
            nBtOne.gameObject.transform.localPosition = nTwoPos.transform.localPosition;
            nBtTwo.gameObject.SetActive(true);
        }
        nBtOneDec.text = one;
        nBtTwoDec.text = two;
    }
}
