/*
 * Counts pending hints on a badge: ShowHint adds one and shows the number, and HideHint removes
 * one (not below zero) and deactivates the badge at zero.
 */
using UnityEngine;

public class HintNumController : MonoBehaviour
{
    public UILabel txtHintNum;
    int hintnum = 0;

    public void ShowHint()
    {
        hintnum++;
        txtHintNum.text = hintnum.ToString();
    }

    public void HideHint()
    {
        if (hintnum > 0)
        {
            hintnum--;
        }
        if(hintnum <= 0)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            txtHintNum.text = hintnum.ToString();
        }
    }

}
