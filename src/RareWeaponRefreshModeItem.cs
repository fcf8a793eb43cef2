/*
 * Holds one selectable currency option in the refresh panel. SetInfo loads a cost type and amount,
 * records whether the player can afford it and sets nYustype. Toggling the UIToggle updates
 * isActive and redraws the currency display. The parent panel reads isActive, isCanRefrsh and
 * nYustype when refresh is clicked.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class RareWeaponRefreshModeItem : MonoBehaviour {

    public ClonePrefab nCurrencyMoney;
    public UIToggle nTogglebt;

    public bool isActive = false;
    public bool isCanRefrsh = false;
    public byte nYustype = 0;

    private int _costmoney = 0;
    private CurrencyParam curp;
    private string _costtype = string.Empty;
    CurrencyOption currencyView { get { return nCurrencyMoney.GetObject<CurrencyOption>(true); } }

    void Start()
    {
        if (nTogglebt != null)
        {
            EventDelegate.Add(nTogglebt.onChange, ClickMe);
        }
    }

    void ClickMe()
    {
        // Ignores toggle changes that come before SetInfo has given a cost type.
        if (_costtype == string.Empty)
        {
            return;
        }
        isActive = nTogglebt.value;
        if (nTogglebt.value)
        {
            int playerMoney = PlayerManager.instance.GetPlayerMoney(_costtype);
            curp = CurrencyParam.Create(_costtype, _costmoney);
            // isInvalid is set true when the player's balance covers the cost. When the option is
            // deselected, a zero cost with isInvalid true is shown.
            curp.isInvalid = playerMoney >= _costmoney;
        }
        else
        {
            curp = CurrencyParam.Create(_costtype, 0);
            curp.isInvalid = true;
        }
        currencyView.Init(curp);
    }

    public void SetInfo(GodEquipCurrency cfg)
    {
        if (cfg != null)
        {
            int playerMoney = PlayerManager.instance.GetPlayerMoney(cfg.type);
            curp = CurrencyParam.Create(cfg.type, cfg.num);
            _costmoney = cfg.num;
            _costtype = cfg.type;
            curp.isInvalid = playerMoney >= cfg.num;
            isCanRefrsh = playerMoney >= cfg.num;
            currencyView.Init(curp);
            // Puts the toggle back to the stored selection state after the cost is loaded.
            nTogglebt.value = isActive;
            // nYustype is 0 only for "bind_coin". Any other type gives 1, which the panel sends as
            // the request type.
            nYustype = 0;
            if (cfg.type != "bind_coin")
            {
                nYustype = 1;
            }
        }
    }

}
