/*
 * Shows the player's gold and swaps between two cloned pages through two toggles; _FunPanel
 * selects a page by number.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class InsureanceView : UIViewBase
{
    /// <summary>
    /// 当前拥有元宝数
    /// </summary>
    public UILabel textGold;
    public UIToggle nInsureToggle;
    public UIToggle nBuyBackToggle;
    public ClonePrefab nInsureObj;
    public ClonePrefab nBuyBackObj;

    void Start()
    {

        EventDelegate.Add(nInsureToggle.onChange, OnClickInsureToggle);
        EventDelegate.Add(nBuyBackToggle.onChange, OnClickBuyBackToggle);


    }

    void OnEnable()
    {
        // The gold label refreshes on enable and again each time message 13018 arrives; the
        // message arguments are never read.
        ProtocolManager.instance.AddProtocolListener(13018, UpdateMoney);
        UpdateMoney();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(13018, UpdateMoney);
    }
    /// <summary>
    /// 更新钻石
    /// </summary>
    /// <param name="args"></param>
    public void UpdateMoney(params object[] args)
    {
        textGold.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.gold);
    }

    void OnClickInsureToggle()
    {
        // The insure page follows the toggle state, shown while checked and hidden otherwise.
        if (nInsureToggle.value)
        {

            nInsureObj.SetActive(true);
        }
        else
        {
            nInsureObj.SetActive(false);
        }
    }

    void OnClickBuyBackToggle()
    {
        if (nBuyBackToggle.value)
        {
            nBuyBackObj.SetActive(true);
        }
        else
        {
            nBuyBackObj.SetActive(false);
        }
     
    }


    public void _FunPanel(string funType)
    {
        // int.Parse throws on non-numeric text. A value of 1 checks the first toggle and 2 the
        // second; anything else changes nothing. The page itself then appears through the onChange
        // handlers added in Start.
        int i = int.Parse(funType);
        if (i == 1)
        {
            nInsureToggle.value = true;
        }
        else if(i == 2)
        {
            nBuyBackToggle.value = true;
        }
    }
}
