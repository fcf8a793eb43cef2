using UnityEngine;

/// <summary>
/// The strengthen level of an equipment as a row of stars: as many stars as the equipment can
/// reach (of the row's full length), those up to the current level lit.
/// </summary>
public class StrengthenLvView : MonoBehaviour
{
    public UISprite[] stars;
    public UILabel txtLv;
    public string litSprite = "";
    public string darkSprite = "";

    public void ShowStrenthenLv(int maxLv, int curLv, int fullLv)
    {
        if (stars != null)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(i < maxLv && i < fullLv);
                stars[i].spriteName = i < curLv ? litSprite : darkSprite;
            }
        }
        if (txtLv != null)
        {
            txtLv.text = curLv + "/" + maxLv;
        }
    }
}
