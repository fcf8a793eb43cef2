/*
 * Equipment slot with an optional button that opens an item tip for the slot's observed item. No
 * handler is wired when the button is unassigned, and an empty slot shows no tip.
 */
using UnityEngine;

public class CheckEquipmentSlot : UIEquipmentSlot 
{
	public UIButton btnCheckEquipmentSlot;
	
	void Start()
	{
		if(btnCheckEquipmentSlot != null)
		{
			Pool.GetComponent<UIEventListener>(btnCheckEquipmentSlot).onClick = OnClickbtnCheckEquipmentSlot;
		}
	}
	
	private void OnClickbtnCheckEquipmentSlot(GameObject go)
	{
		InvGameItem nInvItem = observedItem ;
		if( nInvItem!=null )
		{
			NewNormalTips _nNewTip = 
				ManagerTemplate<UIManager>.instance.CreateTips ();
			_nNewTip.ShowTips (nInvItem) ;
		}
	}
}
