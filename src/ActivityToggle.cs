/*
 * Tab toggle driven by ToggleBase: a button click calls Trigger, the checked state sets the
 * UIToggle on and disables it, and the unchecked state re-enables it before clearing. SetNotice
 * shows or hides an optional hint marker.
 */
using UnityEngine;

public class ActivityToggle : ToggleBase
{
	private UIToggle toggle;
    private UIButton button;

    public ButtonHint notice;

	public string path;

    protected override void OnInit()
    {
		toggle = GetComponent<UIToggle>();
        button = GetComponent<UIButton>();
        Pool.GetComponent<UIEventListener>(button).onClick = (obj) =>
        {
            this.Trigger();
        };
    }
	
	protected override void OnSetCheckedRender()
	{
		toggle.value = true;
		toggle.enabled = false;
	}

	protected override void OnCancelCheckedRender()
	{
		toggle.enabled = true;
		toggle.value = false;
	}

    public void SetNotice(bool isNotice)
    {
        if (notice != null)
        {
            notice.gameObject.SetActive(isNotice);
        }
    }
}
