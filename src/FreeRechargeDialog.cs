/*
 * Lets the player type a custom recharge amount and previews it as gold at ten per unit. Each edit
 * goes through OnInputChange, which sets a flag and a delay. The InputChangeCheck coroutine,
 * started in _Init, waits that delay, then clamps the text to the range from RechargeManager's
 * minRmb up to 99999, writes it back and refreshes the preview. The add and subtract buttons
 * change the text by one. Confirm sends the amount times 100 to RechargeManager.RechargeRmb and
 * then closes the dialog.
 */
using UnityEngine;
using System.Collections;

public class FreeRechargeDialog : Panel
{
    public UIInput inputValue;
    public UILabel inputLabel;
    public UIButton btnCancel;
    public UIButton btnConfirm;
    public UIButton btnAdd;
    public UIButton btnSub;
    public ClonePrefab currencyCP;
    public UITable table;

    /// <summary>
    /// Fetched from currencyCP on every read instead of being stored.
    /// </summary>
    private CurrencyOption currency
    {
        get
        {
            return currencyCP.GetObject<CurrencyOption>(true);
        }
    }

    /// <summary>
    /// Set by OnInputChange and cleared by InputChangeCheck only after its delay, so several edits
    /// made during one delay are handled in a single pass.
    /// </summary>
    private bool isInputChanged = false;
    /// <summary>
    /// Seconds the coroutine waits before applying a change. It is 1 when the text is not a number
    /// or is below minRmb, and 0 otherwise, which leaves a second to finish typing before the value
    /// is clamped.
    /// </summary>
    private float waitTime = 0f;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnCancel).onClick = OnBtnCancel;
        Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnBtnConfirm;
        Pool.GetComponent<UIEventListener>(btnAdd).onClick = OnAdd;
        Pool.GetComponent<UIEventListener>(btnSub).onClick = OnSub;
        Pool.GetComponent<UIEventListener>(inputValue).onClick = OnInputClick;
        StartCoroutine(InputChangeCheck());
        inputValue.value = ManagerTemplate<RechargeManager>.instance.minRmb.ToString();
    }

    /// <summary>
    /// Polls the flag once per frame. Example with minRmb 10: text 3 becomes 10 and shows 100 gold,
    /// and text 120000 becomes 99999 and shows 999990 gold.
    /// </summary>
    private IEnumerator InputChangeCheck()
    {
        yield return 0;

        while(true)
        {
            if (isInputChanged)
            {
                yield return new WaitForSeconds(waitTime);
                isInputChanged = false;
                int rmb = 0;

                // Text that does not parse is left in place and the preview shows 0 gold. The
                // continue skips the clamp and the write-back.
                if(!int.TryParse(inputValue.value, out rmb))
                {
                    rmb = 0;
                    currency.Init(CurrencyParam.Create("gold", rmb * 10));
                    table.Reposition();
                    continue;
                }

                if (rmb > 99999)
                {
                    rmb = 99999;
                }

                if (rmb < ManagerTemplate<RechargeManager>.instance.minRmb)
                {
                    rmb = ManagerTemplate<RechargeManager>.instance.minRmb;
                }

                inputValue.value = rmb.ToString();
                currency.Init(CurrencyParam.Create("gold", rmb * 10));
                table.Reposition();
            }
            else
            {
                yield return 1;
            }
        }

    }

    private void OnInputClick(GameObject go)
    {
        // Selects the whole text on click, so typing replaces it.
        inputValue.selectionStart = 0;
        inputValue.selectionEnd = inputValue.value.Length;
    }

    public void OnInputChange()
    {
        isInputChanged = true;

        int rmb = 0;
        if(!int.TryParse(inputValue.value, out rmb))
        {
            waitTime = 1f;
            return;
        }

        if(rmb < ManagerTemplate<RechargeManager>.instance.minRmb)
        {
            waitTime = 1f;
            return;
        }
        waitTime = 0f;
    }

    private void OnSub(GameObject go)
    {
        int rmb = 0;
        if(!int.TryParse(inputValue.value, out rmb))
        {
            TipsManager.ShowTip("格式非法");
            return;
        }

        // Stops at minRmb, so a value at or below it is left unchanged.
        if(rmb <= ManagerTemplate<RechargeManager>.instance.minRmb)
        {
            return;
        }

        rmb--;

        inputValue.value = rmb.ToString();
    }

    /// <summary>
    /// Has no upper limit of its own; only InputChangeCheck caps the value at 99999.
    /// </summary>
    private void OnAdd(GameObject go)
    {
        int rmb = 0;
        if (!int.TryParse(inputValue.value, out rmb))
        {
            TipsManager.ShowTip("格式非法");
            return;
        }

        rmb++;

        inputValue.value = rmb.ToString();
    }

    private void OnBtnConfirm(GameObject go)
    {
        int rmb = 0;
        if(!int.TryParse(inputValue.value, out rmb))
        {
            TipsManager.ShowTip("最小充值金额10元");
            return;
        }

        // Values below minRmb are raised to it and no upper cap is applied here. The amount is
        // passed times 100, so 15 becomes 1500.
        if (rmb < ManagerTemplate<RechargeManager>.instance.minRmb)
        {
            rmb = ManagerTemplate<RechargeManager>.instance.minRmb;
        }

        ManagerTemplate<RechargeManager>.instance.RechargeRmb(rmb * 100);

        // Closes the dialog after the request by reusing the cancel handler with no sender.
        OnBtnCancel(null);
    }

    private void OnBtnCancel(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Recharge/FreeRechargeDialog");
    }
}
