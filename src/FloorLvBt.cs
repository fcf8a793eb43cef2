/*
 * Level button for one stage. setInfo shows the passed and current markers, sets the number label
 * and hides the right arrow from 100 on. A click opens the challenge plane only while the current
 * marker is visible.
 */
using UnityEngine;

public class FloorLvBt : MonoBehaviour
{
    public GameObject nIsPass;
    public GameObject nShowObj;

    public UILabel nGuan;

    public UISprite nRightArr;

    FloorPanel nFp;

    void OnClick()
    {
        if (nShowObj.activeInHierarchy)
        {
            if (nFp)
            {
                nFp.ShowTiaoZhanPlane();
            }
        }
    }
    public void setInfo(bool isPass, bool isCur, int num,FloorPanel fp)
    {
        nFp = fp;
        nIsPass.SetActive(isPass);
        nShowObj.SetActive(isCur);
        nGuan.text = num.ToString() + "关";
        nRightArr.gameObject.SetActive((num < 100));
    }
}
