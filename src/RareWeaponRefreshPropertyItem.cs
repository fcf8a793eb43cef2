/*
 * Fills one attribute row of a refresh result. It shows the current value with its localised name,
 * the configured upper limit, and the change from last_attrs as a coloured signed label with one
 * of two arrow sprites. The attribute's enum name under PlayerProperty.IntPropertyUpdateType is
 * the key for both the limit lookup and the label text.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class RareWeaponRefreshPropertyItem : MonoBehaviour
{
    public UILabel nCurrentLabel;
    public UILabel nMaxLabel;
    public UISprite nArrowSp;
    public UILabel nRefreshLabel;

    public void SetInfo(GodWeaponPracInfo Resp,int index,RefreshGodWeaponDataCfg cfg,bool isNoZero)
    {
        // index must be inside cur_attrs. last_attrs may be shorter, and then the change is taken
        // as 0.
        PlayerChangeInt64 CPInfo = Resp.cur_attrs[index];
        PlayerChangeInt64 LPInfo;
        if (Resp.last_attrs.Length > index)
        {
            LPInfo = Resp.last_attrs[index];
        }
        else
        {
            LPInfo = new PlayerChangeInt64();
            LPInfo.index = CPInfo.index;
            LPInfo.data = 0;
        }
        // The enum name is the key for the limit lookup. With "sunny_" in front, it is also the
        // key for the localised name.
        string typeStr = ((PlayerProperty.IntPropertyUpdateType)CPInfo.index).ToString();
        int maxvalue = GetValueProperty(cfg,typeStr);
        nMaxLabel.text = "( 上限" + maxvalue.ToString() + " )";
        nCurrentLabel.text = PrireLin.Managers.OTManager.instance.GetOT("sunny_"+ typeStr) + "  " + CPInfo.data;

        // The change label is shown only when isNoZero is set, but its text is still updated.
        nRefreshLabel.gameObject.SetActive(isNoZero);
        // For example, data 12 gives "+12" in green, and -7 gives "-7" in red through Mathf.Abs. A
        // value of 0 hides the arrow and writes "0".
        if (LPInfo.data > 0)
        {
            nArrowSp.gameObject.SetActive(true);
            nArrowSp.spriteName = "JS_BJ_04";
            nRefreshLabel.text = string.Concat("[00ff00]+" , LPInfo.data, "[-]");
        }
        else if (LPInfo.data < 0)
        {
            nArrowSp.gameObject.SetActive(true);
            nArrowSp.spriteName = "JS_BJ_05";
            nRefreshLabel.text = string.Concat("[ff0000]-", Mathf.Abs(LPInfo.data), "[-]");
        }
        else
        {
            nArrowSp.gameObject.SetActive(false);
            nRefreshLabel.text = "0";
        }
        
    }

    /// <summary>
    /// Returns the first limit whose propertyType equals the name, or 0 if none does, so the row
    /// then shows a limit of 0.
    /// </summary>
    private int GetValueProperty(RefreshGodWeaponDataCfg cfg,string propertyStr)
    {
        if (cfg != null)
        {
            for (int i = 0; i < cfg.limit.Count; i++)
            {
                if (cfg.limit[i].propertyType == propertyStr)
                {
                    return cfg.limit[i].propertyValue;
                }
            }
        }
        return 0;
    }
}
