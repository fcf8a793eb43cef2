using UnityEngine;

/// <summary>
/// The paged scroll list of the exchange panel; its pages are laid out in the prefab.
/// </summary>
public class PageScrollView : MonoBehaviour
{
}
