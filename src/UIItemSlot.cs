using UnityEngine;

/// <summary>
/// A UIItemSlot is what's used to represent items in the UI.
/// </summary>

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// Sprite and label shared by every slot type; subclasses decide which item they display.
	/// </summary>
	public UISprite icon;
	public UILabel numberLabel;

	/// <summary>
	/// The item this slot currently shows; it may be null.
	/// </summary>
	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);
}
