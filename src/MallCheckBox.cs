/*
 * A check box that a click can only turn on: it stays checked until code clears IsChecked. While
 * disabled, it swaps its button for a disabled sprite, and OnClick fires only when a click changes
 * it to checked.
 */
using UnityEngine;

/// <summary>
/// 商城复选框.
/// </summary>
public class MallCheckBox : MonoBehaviour {
    public UIButton enabledButton;
    public UISprite checkState;
    public UISprite disableState;

    private bool _isEnabled = true;
    private bool _isChecked = true;

    public UIEventListener.VoidDelegate OnClick;

    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        set
        {
            // Since _isEnabled starts true, setting it to true the first time does nothing; the
            // click handler is attached only on a change from false to true.
            if (_isEnabled == value)
            {
                return;
            }
            _isEnabled = value;
            enabledButton.gameObject.SetActive(_isEnabled);
            disableState.gameObject.SetActive(!_isEnabled);
            if(value)
            {
                Pool.GetComponent<UIEventListener>(enabledButton.gameObject).onClick = OnClickButton;
                checkState.gameObject.SetActive(IsChecked);
            }
        }
    }

    private void OnClickButton(GameObject go)
    {
        // A click on a box that is already checked does nothing, so a click can check the box but
        // never uncheck it.
        if (IsChecked)
        {
            return;
        }
        IsChecked = !IsChecked;
        if(OnClick != null)
        {
            OnClick(gameObject);
        }
    }

    public bool IsChecked
    {
        get
        {
            return _isChecked;
        }
        set
        {
            if (_isChecked == value)
            {
                return;
            }
            _isChecked = value;
            checkState.gameObject.SetActive(_isChecked);
        }
    }

	void Start () {
	}

	void Update ()
	{
	}
}
