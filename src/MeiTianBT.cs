/*
 * One calendar day cell that shows its day number, a check mark when isShow is set, and a
 * highlight when the number matches today.
 */
using UnityEngine;

public class MeiTianBT : MonoBehaviour {
    public UIWidget widget;
    public UISprite isGou;
    public UILabel dayLable;
	public UISprite IsCurDayUI;
    /// <summary>
    /// 每个月有多少天显示
    /// </summary>
    /// <param name="isShow"></param>
    public void setGou(bool isShow,int dayNum)
    {
        isGou.gameObject.SetActive(isShow);
	    dayLable.text=dayNum.ToString();
		
		// Compares only the local device's day of the month, so the same number is highlighted in
		// any month shown.
		if(System.DateTime.Now.Day==dayNum)
		{
			IsCurDayUI.gameObject.SetActive(true);
		}else
			IsCurDayUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// 当循环一周清空数据
    /// </summary>
    public void clear()
    {
		IsCurDayUI.gameObject.SetActive(false);
        isGou.gameObject.SetActive(false);
        dayLable.text = string.Empty;
    }
}
