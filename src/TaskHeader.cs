/*
 * Tab header that renders ToggleBase states on its UIToggle and forwards button clicks to Trigger.
 */
using UnityEngine;

public class TaskHeader : ToggleBase
{
    private UIToggle toggle;
    private UIButton button;
    public string panelPath;

    protected override void OnInit()
    {
        toggle = GetComponent<UIToggle>();
        button = GetComponent<UIButton>();

        Pool.GetComponent<UIEventListener>(button).onClick = (e) =>
        {
            Trigger();
        };
    }
	
    /// <summary>
    /// The checked tab disables its toggle so it stays checked.
    /// </summary>
    protected override void OnSetCheckedRender()
    {
        toggle.value =true;
        toggle.enabled = false;
    }

    /// <summary>
    /// Re-enables the toggle before clearing it.
    /// </summary>
    protected override void OnCancelCheckedRender()
    {
        toggle.enabled = true;
        toggle.value = false;
    }

    protected override void OnEnableRender()
    {
       // A disabled toggle, such as the checked tab's, is left disabled.
       if (toggle.enabled == false)
           return;

        toggle.enabled = true;
    }

    protected override void OnDisableRender()
    {
        toggle.enabled = false;
    }
}
