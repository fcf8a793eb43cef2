/*
 * Selectable currency option built on ToggleBase. Init stores a currency type with an attached
 * object and fills the cloned CurrencyOption display. The checked state switches between gou plus
 * kuang and border. The enabled state tints all three white or black. hideOption hides the three
 * marks and stops checked-state changes from showing them again.
 */
using UnityEngine;

public class ShopItemOption : ToggleBase
{
	public ClonePrefab clonePrefab;
	public UISprite border;
	public UISprite gou;
	public UIButton btn;
	public UISprite kuang;

	string currencyType;
	public string CurrencyType
	{
		get
		{
			return currencyType;
		}
	}

	object data;
	public object Data
	{
		get
		{
			return data;
		}
	}

	CurrencyOption currencyOption
	{
		get
		{
			return clonePrefab.GetObject<CurrencyOption> ();
		}
	}

    bool isCheckHide = false;
	protected override void OnInit()
	{

	}

	protected override void OnSetCheckedRender()
	{
		CheckedRender(true);
	}

	protected override void OnCancelCheckedRender()
	{
		CheckedRender(false);
	}

	void CheckedRender(bool isChecked)
	{
        // While the option is hidden, check changes are still recorded by ToggleBase but draw
        // nothing.
        if (!isCheckHide)
        {
            gou.gameObject.SetActive(isChecked);
            kuang.gameObject.SetActive(isChecked);
            border.gameObject.SetActive(!isChecked);
        }
	}

	protected override void OnEnableRender()
	{
		kuang.color = Color.white;
		gou.color = Color.white;
		border.color = Color.white;
	}

	protected override void OnDisableRender ()
	{
		kuang.color = Color.black;
		gou.color = Color.black;
		border.color = Color.black;
	}

    public void hideOption(bool isHide)
    {
        isCheckHide = isHide;
        // Showing again (isHide false) turns on all three marks at once, whatever the checked
        // state.
        kuang.gameObject.SetActive(!isHide);
        gou.gameObject.SetActive(!isHide);
        border.gameObject.SetActive(!isHide);
    }

	/// <summary>
	/// data is kept as an untyped object for callers to read back through Data. value is passed to
	/// the currency display with currencyType.
	/// </summary>
	public void Init(string currencyType, object data, int value)
	{
		this.currencyType = currencyType;
		this.data = data;
		currencyOption.Init (CurrencyParam.Create (currencyType, value));
	}
}
