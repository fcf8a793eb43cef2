/*
 * Caches the child UIToggles at Awake. ActiveTog(n) turns on the first n and turns off the rest,
 * so n = 2 with four toggles gives on, on, off, off.
 */
using UnityEngine;

public class ToggleGroup : MonoBehaviour {

	private UIToggle[] toggroup;


	void Awake () 
    {

		toggroup = this.gameObject.GetComponentsInChildren<UIToggle> ();


	}
	
	public void ActiveTog(int num)
	{
		for(int i=0;i<toggroup.Length;i++)
		{
			if(i<num)
			{
				toggroup[i].value = true;
			}else
			{
				toggroup[i].value = false;
			}
		}
	}
}
