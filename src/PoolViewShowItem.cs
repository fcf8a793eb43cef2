/*
 * Marks a pooled child with an isShow flag that PoolViewItem.Add sets true.
 */
using UnityEngine;

public class PoolViewShowItem : MonoBehaviour {
    public bool isShow = true;
}
