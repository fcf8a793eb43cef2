/*
 * Box button for a level count: the label reads "N 关" and the sprite shows whether it has been
 * passed.
 */
using UnityEngine;

public class FloorBoxBt : MonoBehaviour {

    public UILabel nGuan;

    public UIButton nBox;

    public void setInfo(int num,bool isPass)
    {
        nGuan.text = num.ToString()+" 关";
        if (isPass)
        {
            nBox.normalSprite = "BH_BT_6";
        }
        else
        {
            nBox.normalSprite = "BH_BT_4";
        }
    }
}
