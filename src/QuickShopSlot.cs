/*
 * Storage slot whose click override ignores clicks, whether or not it holds an item.
 */
using UnityEngine;
using PrireLin.Managers;

public class QuickShopSlot : UIStorageSlot {

	protected override void OnClickbtnCusSlot(GameObject go)
	{
		if (observedItem != null)
		{
		}
	}
   
}
