/*
 * Panel that closes itself through UIManager two seconds after each enable.
 */
using UnityEngine;
using PrireLin.Managers;

public class OpenEffect : Panel
{
	void OnEnable()
	{
		Invoke("mCloseAuto", 2f);
	}

	void mCloseAuto()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
	}

	void Disable()
	{
		CancelInvoke();
	}
}
