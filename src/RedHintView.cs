/*
 * Shows or hides a red badge and its count together. A zero count blanks the text and returns, so
 * a number is written only when showing a nonzero count.
 */
using UnityEngine;

public class RedHintView : MonoBehaviour
{
    public UILabel TxtCount;
    public UISprite IconRed;

    public void SetCount(int count)
    {
        this.TxtCount.text = count.ToString();
    }

    public void ShowHint(bool isShow, int count=0)
    {
        this.TxtCount.gameObject.SetActive(isShow);
        this.IconRed.gameObject.SetActive(isShow);

        if (count==0)
        {
            TxtCount.text = string.Empty;
            return;
        }

        if (isShow)
        {
            this.SetCount(count);
        }
    }
}
