/*
 * One row of a camp war ranking: rank number, VIP level, name and kill count, or an empty row that
 * shows a placeholder.
 */
using UnityEngine;

public class CampWarRoleBT : MonoBehaviour {

    public UILabel nNum;
    public UILabel nVip;
    public UILabel nName;
    public UILabel nKillNum;
    public UILabel nPeLab;
    public GameObject nPE;

    public void clearInfoEx(int num, int type = 0)
    {
        nPE.SetActive(false);
        SetNum(num,type);
        nPeLab.text = "虚位以待";
    }

    /// <summary>
    /// Type 0 shows the bare number, and any other type wraps it as a place: 3 becomes "第3名".
    /// </summary>
    private void SetNum(int num,int type)
    {
        if(type == 0)
        {
            nNum.text = num.ToString();
        }
        else
        {
            nNum.text = "第" + num.ToString() + "名";
        }
    }

    public void setInfo(int num, int vip, string name, int killNum,int type = 0,long playerid = 0)
    {
        SetNum(num,type);
       

        nPeLab.text = string.Empty;
        nPE.SetActive(true);
        // A VIP level of 0 hides the VIP label entirely.
        if (vip == 0)
        {
            nVip.gameObject.SetActive(false);
        }
        else
        {
            nVip.gameObject.SetActive(true);
            nVip.text = vip.ToString();
        }

        // A positive id turns the name into an underlined green link tagged "player_<id>". With
        // the default id of 0 the name is shown as plain text.
        if (playerid > 0)
        {
            nName.text = "[url=player_" + playerid + "][u][00ff00]" + name + "[-][/u][/url]";
        }
        else
        {
            nName.text = name;
        }
        
        nKillNum.text = "斩杀" + killNum.ToString();
    }
}
