using UnityEngine;

/// <summary>
/// Marks a pooled effect object; Recycle hands it back to the pool (ParticleRecycler does so when
/// its particles are done).
/// </summary>
public class Recycler : MonoBehaviour
{
    public void Recycle()
    {
        Pool.Recycle(gameObject);
    }
}
