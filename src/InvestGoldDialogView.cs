/*
 * Dialog for choosing how much gold to invest, in units of MIN_GOLD_COUNT. The input holds the
 * unit count, and the currency display shows that count times 100. Add and subtract change the
 * count directly, and a 0.5-second poll picks up typed edits. Confirm checks the amount against
 * the player's gold, sends it to NewActivityManager and closes the dialog.
 */
using UnityEngine;

public class InvestGoldDialogView : Panel {
    private const int MIN_GOLD_COUNT = 100;
    public UIInput inputValue;
    public UILabel inputLabel;
    public UIButton btnCancel;
    public UIButton btnConfirm;
    public UIButton btnAdd;
    public UIButton btnSub;
    public ClonePrefab currencyCP;
    private CurrencyOption currency
    {
        get { return currencyCP.GetObject<CurrencyOption>(true); }
    }
    public UITable table;
    private bool isInputChanged = false;
    private string lastUpdateGold;
    protected override void _Init()
    {
        UIEventListener.Get(btnCancel).onClick = OnBtnCancel;
        UIEventListener.Get(btnConfirm).onClick = OnBtnConfirm;
        UIEventListener.Get(btnAdd).onClick = OnAdd;
        UIEventListener.Get(btnSub).onClick = OnSub;
        UIEventListener.Get(inputValue).onClick = OnInputClick;
        inputValue.value = "1";
        currency.Init(CurrencyParam.Create("gold", MIN_GOLD_COUNT));
        table.Reposition();
        
    }

    /// <summary>
    /// Selects all the text so typing replaces the current count.
    /// </summary>
    private void OnInputClick(GameObject go)
    {
        inputValue.selectionStart = 0;
        inputValue.selectionEnd = inputValue.value.Length;
    }

    void Awake()
    {
        // Typed changes reach the currency display only through this poll, which runs every 0.5
        // seconds starting 0.5 seconds after Awake.
        InvokeRepeating("UpdateValue", 0.5f, 0.5f);
    }

    /// <summary>
    /// Skips empty and unchanged text. Text longer than five characters becomes 99999, and
    /// lastUpdateGold stores the clamped text. Non-numeric text makes int.Parse throw.
    /// </summary>
    void UpdateValue()
    {
        if (string.IsNullOrEmpty(inputValue.value))
        {
            return;
        }
        if (lastUpdateGold == inputValue.value)
        {
            return;
        }
        if (inputValue.value.Length > 5)
        {
            inputValue.value = "99999";
        }
        lastUpdateGold = inputValue.value;
        currency.Init(CurrencyParam.Create("gold", int.Parse(inputValue.value) * MIN_GOLD_COUNT));
        table.Reposition();
    }

    void OnSub(GameObject go)
    {
        int value;
        if (!int.TryParse(inputValue.value, out value))
        {
            TipsManager.ShowTip("格式非法");
            inputValue.value = "1";
            return;
        }
        // The count never drops below 1 here; OnAdd has no upper limit.
        if (value <= 1)
        {
            return;
        }
        value--;
        inputValue.value = value.ToString();
        currency.Init(CurrencyParam.Create("gold", value * MIN_GOLD_COUNT));
        table.Reposition();
    }
    void OnAdd(GameObject go)
    {
        int value;
        if (!int.TryParse(inputValue.value, out value))
        {
            TipsManager.ShowTip("格式非法");
            inputValue.value = "1";
            return;
        }
        value++;
        inputValue.value = value.ToString();
        currency.Init(CurrencyParam.Create("gold", value * MIN_GOLD_COUNT));
        table.Reposition();
    }

    void OnBtnConfirm(GameObject go)
    {
        if (inputValue.value.Length > 5)
        {
            inputValue.value = "99999";
        }
        int value;
        if (!int.TryParse(inputValue.value, out value))
        {
            TipsManager.ShowTip("最小注入" + MIN_GOLD_COUNT + "元宝!");
            return;
        }
        // Example: a count of 3 sends 300 gold. A count of 0 or less is raised to 100, and the
        // total must not exceed the player's gold.
        value = value * MIN_GOLD_COUNT;
        if (value < MIN_GOLD_COUNT)
        {
            value = MIN_GOLD_COUNT;
        }
        if (value > PlayerManager.me.gold)
        {
            TipsManager.ShowTip("元宝不足！");
            return;
        }
        ManagerTemplate<NewActivityManager>.instance.InvestGold(value);
        OnBtnCancel(null);
    }

    void OnBtnCancel(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.INVEST_GOLD_DIALOG);
    }
}
