using UnityEngine;

/// <summary>
/// The items a role wears, one per InvGameItem.Slot; the equipment slots show and swap them.
/// isMyEquipment marks the hero's own equipment, as against another player's that is looked at.
/// </summary>
[AddComponentMenu("NGUI/Examples/Equipment")]
public class InvEquipment : MonoBehaviour
{
	public bool isMyEquipment;

	InvGameItem[] mItems = new InvGameItem[(int)InvGameItem.Slot._LastDoNotUse];

	public InvGameItem Replace(InvGameItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		return prev;
	}

	public InvGameItem Equip(InvGameItem item)
	{
		return item != null && item.slot != InvGameItem.Slot.None ? Replace(item.slot, item) : item;
	}

	public InvGameItem GetItem(InvGameItem.Slot slot)
	{
		return slot != InvGameItem.Slot.None ? mItems[(int)slot] : null;
	}

	public void ClearEquip()
	{
		System.Array.Clear(mItems, 0, mItems.Length);
	}
}
