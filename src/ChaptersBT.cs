/*
 * Chapter button that shows the chapter number in Chinese numerals and a star count, dimmed when
 * locked. setMask shows the mask only for unlocked chapters, which it detects by the star sprite
 * not being black.
 */
using UnityEngine;


using Config;

public class ChaptersBT : UIViewBase{

    public UILabel XingNumUI;

    public UILabel zhangLab;//章字

    public UILabel XingMaxNumUI;

    public UISprite nXing;

    public UISprite nXing1;

    public GameObject maskGo;

    string[] mChapter = new string[] { "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十" };

    public void setMask(bool isShow)
    {
        if(isShow == true && nXing.color != Color.black)
        {
            maskGo.SetActive(true);
        }
        else
        {
            maskGo.SetActive(false);
        }
    }

    public void setXingNum(int num,int numMax,bool isSuo,int z)//设置显示计数，num为显示数字，numMax为总数，isSuo为是否锁定，z为章数
	{
        // z is a zero-based index where 0 gives the first numeral, so only 0 to 19 are valid.
        zhangLab.text = "第" + mChapter[z] + "章";

        XingNumUI.text = num.ToString();
        XingMaxNumUI.text = "/" + numMax;
        // Locked chapters get black stars, which setMask later reads as the locked state, so this
        // colour must stay in step with setMask.
        if (isSuo)
        {
            //////锁的　章名
            zhangLab.gradientBottom = new Color(0.5f, 0.5f, 0.5f);
            ////锁的数字
            XingNumUI.color = new Color(0.5f, 0.5f, 0.5f);
            XingMaxNumUI.color = new Color(0.5f, 0.5f, 0.5f);
            ///暗的星星
            nXing.color = Color.black;
            nXing1.color = Color.black;
            maskGo.SetActive(false);
        }
        else
        {
            //////解掉的章名
            zhangLab.gradientBottom = new Color(1, 1, 0);
            ////解掉的数字
            XingNumUI.color = new Color(0.95f, 0.93f, 0.7f);
            XingMaxNumUI.color = new Color(0.95f, 0.93f, 0.7f);
            ///亮的星星
            nXing.color = Color.white;
            nXing1.color = Color.white;
            maskGo.SetActive(true);
        }
	
	}
}
