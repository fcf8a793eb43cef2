using UnityEngine;

/// <summary>
/// A row of reward items on a panel (the arena's win and lose rewards); its items are laid out in
/// the prefab.
/// </summary>
public class ItemListView : MonoBehaviour
{
}
