using UnityEngine;

/// <summary>
/// Marks a pooled effect object; Recycle returns it to the Pool.
/// </summary>
public class Recycler : MonoBehaviour
{
    public void Recycle()
    {
        Pool.Recycle(gameObject);
    }
}
