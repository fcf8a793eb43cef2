/*
 * A panel that shows a fixed tip each time it is enabled and closes itself through UIManager 1.5
 * seconds later.
 */
using UnityEngine;

public class OpenSkyBox : Panel
{
	private void OnEnable()
	{
        TipsManager.ShowTip("恭喜你，成功开启了宝箱！");
        Invoke("mCloseAuto", 1.5f);
	}
	
	private void mCloseAuto()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
	}
	
	private void Disable()
	{
		CancelInvoke();
	}

}
