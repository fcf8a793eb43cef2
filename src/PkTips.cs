/*
 * Fills a comparison card from one tip entry, sizes its background to fit the text, and returns
 * where the next card goes.
 */
using UnityEngine;

public class PkTips : MonoBehaviour
{
    public UILabel nTitle;
    public UILabel nMainText;
    public UISprite nBack;
    public Vector3 SetInfo(TipsExData.TipPro nProPk)
    {
        nTitle.text = nProPk.nkey;
        nMainText.text = nProPk.ndec;
        if (nProPk.ndec == string.Empty)
        {
            nMainText.text = "[00ff00]无变化\n";
        }
        nMainText.text += nProPk.nDecEx;

        // Height spans from the title to the text's bottom plus 25. The returned point is the
        // background lowered by its height plus 15, so height 100 at y 0 gives -115.
        int lastHeight = (int)(nTitle.gameObject.transform.localPosition.y - nMainText.transform.localPosition.y + nMainText.height) + 25;
        nBack.height = lastHeight;

        Vector3 v = nBack.gameObject.transform.localPosition;
        v.y -= (nBack.height + 15);

        return v;
    }
}
