/*
 * A selectable label that stores a rank key from setInfo and, when clicked, passes that key to the
 * billboard panel's ClickPaiHang.
 */
using UnityEngine;

public class BillBoardSelectBT : MonoBehaviour {

    public UILabel nName;
    public BillboardPanel nBillboardPanel;
    private int mKeyInfo = 1;
    public void setInfo(int id,string name)
    {
        mKeyInfo = id;
        nName.text = name;
    }
    public void setA(float o)
    {
        nName.alpha = o;
    }
    private void OnClick()
    {
        nBillboardPanel.ClickPaiHang(mKeyInfo);
    }
}
