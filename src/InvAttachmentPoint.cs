using UnityEngine;

/// <summary>
/// Item attachment point is like a socket where items such as weapons can be equipped.
/// It's this class that determines where the item will be placed, and which item set will be used.
/// It does not use NGUI widgets but works with Sprite Manager as well as non-NGUI sprites.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvGameItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;
	
	/// <summary>
	/// Attach the specified item model.
	/// </summary>
	
	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the current instance. A different prefab, or null,
		// destroys the old child first.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			
			// Destroy the previous attachment
			if (mChild != null) Destroy(mChild);
			
			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform c = mChild.transform;
				// Identity local transform so the model sits exactly on the socket.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
