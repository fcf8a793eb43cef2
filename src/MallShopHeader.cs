/*
 * Mall tab header that maps ToggleBase's states onto an NGUI UIToggle. Clicking its button calls
 * Trigger.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using JsonFx.Json;

public class MallShopHeader : ToggleBase {

	private UIToggle toggle;
	private UIButton button;
	
	protected override void OnInit ()
	{
		toggle = GetComponent<UIToggle>();
		button = GetComponent<UIButton>();

		Pool.GetComponent <UIEventListener>(button).onClick = e => {
			Trigger();
		};
	}
	
	protected override void OnSetCheckedRender ()
	{
		// The checked tab disables its toggle so that it stays on.
		toggle.value = true;
		toggle.enabled = false;
	}
	
	protected override void OnCancelCheckedRender ()
	{
		// The toggle is re-enabled before it is cleared, so the tab can be chosen again.
		toggle.enabled = true;
		toggle.value = false;
	}
	
	
	protected override void OnEnableRender ()
	{
		// A toggle that is disabled stays disabled here.
		if(toggle.enabled == false){
			return;
		}
		
		
		
		toggle.enabled = true;
		
	}
	
	protected override void OnDisableRender ()
	{
		toggle.enabled = false;
	}
	
}
