using UnityEngine;

/// <summary>
/// Plays a one-shot UI effect: shows the effect object anew and hides it after its duration.
/// </summary>
public class EffectPlayer : MonoBehaviour
{
    public GameObject effect;
    public float duration = 1f;

    public void ExcecuteEffect()
    {
        GameObject target = effect != null ? effect : gameObject;
        target.SetActive(false);
        target.SetActive(true);
        CancelInvoke("StopEffect");
        Invoke("StopEffect", duration);
    }

    private void StopEffect()
    {
        GameObject target = effect != null ? effect : gameObject;
        if (target != gameObject)
        {
            target.SetActive(false);
        }
    }
}
