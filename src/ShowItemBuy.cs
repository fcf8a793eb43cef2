/*
 * Runs a shop purchase dialog. Init stores the parameters, fills the item slot and the requirement
 * labels, builds one option per shown currency, clamps the starting quantity, selects a currency
 * and shows the total. Every quantity change goes through the CurrentNum setter, which clamps the
 * value, toggles buttons and refreshes totals. Currency toggles set currentIndex and currentRate.
 * Buy checks the player's balance in the chosen currency before calling the caller's OnBuy and
 * closing. Cancel calls OnCancel and closes. currentIndex stays -1 until an option is checked, and
 * totals are not recomputed before then.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class ShowItemBuy : Panel, IShopItemDialog
{
    public ClonePrefab cloneItem;
    public UILabel itemName;
    public UILabel career;
    public UILabel level;
    public UILabel sex;
    public UILabel desc;
    public UIButton subButton;
    public UIButton addButton;
    public UIInput buyNum;
    public UILabel priceSum;
    public GameObject selectZone;
    public UIButton buyButton;
    public UIButton cancelButtion;
    private ShopItemDialogParams _data;
    private PoolViewItem _optionItem;

    //当前选择的选项
    private int currentIndex = -1;
    private int currentRate;
    private int _currentNum;

    void IShopItemDialog.Init(ShopItemDialogParams shopItemDialogParams)
    {
        // Resetting to -1 makes the CurrentNum assignment below skip RefreshSum until SelectOption
        // has chosen a currency.
        currentIndex = -1;
        currentRate = 1;
        _data = shopItemDialogParams;
        InitItem();
        InitItemInfo();
        InitOptions();
        // Assigning through the setter clamps the requested Num into the allowed range and sets
        // the button states.
        CurrentNum = shopItemDialogParams.Num;
        SelectOption();
        RefreshSum();
    }

    private PoolViewItem optionItem
    {
        get
        {
            if (_optionItem == null)
            {
                // Looked up once and cached for all later option work.
                _optionItem = selectZone.GetComponent<PoolViewItem>();
            }
            return _optionItem;
        }
    }

    private CommonItemSlot item
    {
        get { return cloneItem.GetObject<CommonItemSlot>(); }
    }

    private int CurrentNum
    {
        get { return _currentNum; }
        set
        {
            // Example with MinNum 1, MaxNum 20, LimitNum 10: setting 25 caps to 20 because
            // LimitNum is not negative, and Buy becomes disabled because 20 > 10. With a negative
            // LimitNum there is no upper cap and Buy stays enabled.
            if (value < _data.MinNum) value = _data.MinNum;
            if (_data.LimitNum >= 0 && _data.MaxNum < value)
            {
                value = _data.MaxNum;
            }

            buyButton.isEnabled = _data.LimitNum < 0 || value <= _data.LimitNum;
            _currentNum = value;
            buyNum.value = value.ToString();
            RefreshChangeButton(value);
            // With no currency selected, currentIndex is -1 and cannot index EnableCurrencyList,
            // so the total is left alone.
            if (currentIndex < 0) return;
            RefreshSum();
        }
    }

    //价格按钮控制
    private void RefreshChangeButton(int value)
    {
        // Sub disables once one less would fall below MinNum. Add disables once value+1 reaches
        // MaxNum or value reaches 99.
        subButton.isEnabled = (value - 1 >= _data.MinNum);
        addButton.isEnabled = (value + 1 < _data.MaxNum && value < 99);
    }

    //item总价
    private int Sum(int index, int num, int rate)
    {
        // Multiplies before dividing in integers, so truncation happens only once: price 15, num
        // 3, rate 2 gives 45/2 = 22.
        return _data.EnableCurrencyList[index].CurrencyValue*num/rate;
    }

    //item总价
    private int Sum()
    {
        return Sum(currentIndex, CurrentNum, currentRate);
    }

    private void RefreshSum()
    {
        string html;
        var ent = _data.EnableCurrencyList[currentIndex];
        var sum = Sum();
        // The total is yellow when the player's balance in that currency covers it, and red
        // otherwise.
        if (ManagerTemplate<PlayerManager>.instance.GetProperty<int>(ent.CurrencyType) >= sum)
        {
            html = "ffff00";
        }
        else
        {
            html = "ff0000";
        }
        var valstr = string.Empty;
        // Totals above 10000 are shown in ten-thousands with one decimal: 12345 becomes "1.2万".
        // Exactly 10000 still prints in full.
        if (sum > 10000)
        {
            valstr = (sum / (float)10000).ToString("#0.0") + "万";
        }
        else
        {
            valstr = sum.ToString();
        }
        // [rrggbb]...[-] is NGUI label color markup; [-] ends the color.
        priceSum.text = "[" + html + "]总价:" + valstr + "[-]";
        // Keeps each option's own price in step with the new quantity and rate.
        UpdateOptionSum();
    }

    protected override void _Init()
    {
        // Assigning onClick replaces any earlier handler, so running _Init again does not stack
        // callbacks.
        Pool.GetComponent<UIEventListener>(addButton).onClick = OnAdd;
        Pool.GetComponent<UIEventListener>(subButton).onClick = OnSub;
        Pool.GetComponent<UIEventListener>(buyButton).onClick = OnBuy;
        Pool.GetComponent<UIEventListener>(cancelButtion).onClick = OnCancel;
    }

    private void OnCancel(GameObject go)
    {
        if (_data.OnCancel != null)
        {
            _data.OnCancel(new ShopItemCancelEvent
            {
                goodsID = _data.GoodsID,
                num = _data.Num,
                exParams = _data.ExParams,
                panel = this
            });
        }
        UIManager.instance.CloseUIPanel(this);
    }

    private void OnBuy(GameObject go)
    {
        var ent = _data.EnableCurrencyList[currentIndex];
        var type = ent.CurrencyType;
        int sum = Sum();
        var totalNum = ManagerTemplate<PlayerManager>.instance.GetProperty<int>(type);
        // When funds are short, the tip is shown and "gold" also opens the charge panel; the
        // dialog stays open.
        if (totalNum < sum)
        {
            TipsManager.ShowTip(2321, new[] { CurrencyUtil.GetCurrencyText(type) });
            if (type == "gold")
            {
                JumpChargePanel.Show(_data.CloseParam);
            }
            return;
        }
        if (_data.OnBuy != null)
        {
			// The buy event carries the clamped quantity and the Data of the selected currency
			// entry.
			_data.OnBuy(new ShopItemBuyEvent
            {
                goodsID = _data.GoodsID,
                num = CurrentNum,
                exParams = _data.ExParams,
                panel = this,
                optionData = ent.Data
            });
        }   
        UIManager.instance.CloseUIPanel(this);
    }

    private void OnSub(GameObject go)
    {
        // Goes through the setter, so stepping below MinNum snaps back to MinNum.
        CurrentNum--;
    }

    private void OnAdd(GameObject go)
    {
        CurrentNum++;
    }

    private void InitItem()
    {
        int itemNum = _data.ItemNum;
        var info = new CommonItem(_data.GoodsID, (short) itemNum);
        info.itemNameLabel = itemName;
        info.isNeedTips = true;
        item.UpdateCommonItemSlot(info);
        info.itemNameLabel.gameObject.SetActive(true);
    }

    private void InitItemInfo()
    {
        var goodsCfg = ItemManager.instance.GetGoodsCfg(_data.GoodsID);
        desc.text = goodsCfg.typeDes;
        string html;
        var player = PlayerManager.me;
        // A config career or sex of 0 matches any player, so that label is always green.
        html = GetValidColor(goodsCfg.career == 0 || player.career == goodsCfg.career);
        career.text = "[" + html + "]" + OTManager.Get("career" + goodsCfg.career);
        // The level label is green when the player's level is at or above the required level.
        html = GetValidColor(goodsCfg.level <= player.lv);
        level.text = "[" + html + "]" + goodsCfg.level + "级";
        html = GetValidColor(goodsCfg.sex == 0 || player.sex == goodsCfg.sex);
        sex.text = "[" + html + "]" + OTManager.Get("sex" + goodsCfg.sex);
    }

    private void InitOptions()
    {
        // The checked option's Data holds its index in EnableCurrencyList. That index becomes
        // currentIndex and supplies the rate divisor. A null checked object leaves the previous
        // selection in place.
        ToggleBase.Register(250, e =>
        {
            if (e.currentCheckedObject != null)
            {
                var shopItemOption = (ShopItemOption) e.currentCheckedObject;
                currentIndex = (int) shopItemOption.Data;
                currentRate = _data.EnableCurrencyList[currentIndex].Rate;
                RefreshSum();
            }
        });
        optionItem.Init();
        // Currencies that are shown but missing from EnableCurrencyList get index -1, price 0 and
        // a disabled option. With only one shown currency, the options are hidden.
        _data.ShowCurrencyList.ForEach(e =>
        {
            var shopItemItem = optionItem.Add<ShopItemOption>();
            var enableCurrencyIndex = _data.EnableCurrencyList.FindIndex(f => f.CurrencyType == e);
            var enableItem = _data.EnableCurrencyList.Find(f => f.CurrencyType == e);
            // These prices use whatever CurrentNum held before Init assigns it; UpdateOptionSum,
            // called from RefreshSum, recomputes them later.
            shopItemItem.Init(e, enableCurrencyIndex, enableCurrencyIndex == -1 ? 0 : Sum(enableCurrencyIndex, CurrentNum, enableItem.Rate));
            shopItemItem.IsEnabled = (enableCurrencyIndex != -1);
			shopItemItem.hideOption(_data.ShowCurrencyList.Count == 1);
        });
        optionItem.Reposition();
    }

    private void UpdateOptionSum()
    {
        optionItem.ForEach<ShopItemOption>(e =>
        {
            // Matches by currency type instead of the option's stored index, so each option is
            // looked up again on every refresh.
            var enableItem = _data.EnableCurrencyList.Find(f => f.CurrencyType == e.CurrencyType);
            var enableIndex = _data.EnableCurrencyList.FindIndex(f => f.CurrencyType == e.CurrencyType);
            e.Init(e.CurrencyType, enableIndex, enableIndex == -1 ? 0 : Sum(enableIndex, CurrentNum, enableItem.Rate));
        });
    }

    public void OnInputChanged()
    {
        // Empty text only disables Buy and leaves the last CurrentNum in place.
        if (buyNum.label.text.Length == 0)
        {
            buyButton.isEnabled = false;
            return;
        }
        // A lone "0" or "-" is replaced with "1" so that the parse below gets a number.
        if (buyNum.label.text == "0" || buyNum.label.text == "-")
        {
            buyNum.label.text = "1";
        }
        CurrentNum = int.Parse(buyNum.label.text);
        // The setter caps at MaxNum only when LimitNum is not negative; this cap applies MaxNum in
        // every case.
        if (CurrentNum >= _data.MaxNum)
        {
            CurrentNum = _data.MaxNum;
        }
    }

    /// <summary>
    /// Picks the first enabled option the player can afford, falls back to the first enabled
    /// option, and triggers none if no option is enabled. Trigger runs the toggle handler
    /// registered in InitOptions.
    /// </summary>
    private void SelectOption()
    {
        ShopItemOption first = null;
        ShopItemOption checkedItem = null;
        optionItem.ForEach<ShopItemOption>(e =>
        {
            if (!e.IsEnabled) return;
            if (first == null)
            {
                first = e;
            }
            var value = ManagerTemplate<PlayerManager>.instance.GetProperty<int>(e.CurrencyType);
            var index = (int) e.Data;
            if (Sum(index, CurrentNum, _data.EnableCurrencyList[index].Rate) > value) return;
            // ForEach cannot break early, so this guard keeps the first affordable match.
            if (checkedItem != null) return;
            checkedItem = e;
        });
        if (checkedItem == null)
        {
            checkedItem = first;
        }
        if (checkedItem != null)
        {
            checkedItem.Trigger();
        }
    }

    private string GetValidColor(bool isValid)
    {
        if (isValid)
        {
            return "00ff13";
        }
        return "ff0000";
    }

    private string GetNumColor(bool isValid)
    {
        // Uses the same green/red mapping as GetValidColor.
        if (isValid)
        {
            return "00ff13";
        }
        return "ff0000";
    }
}
