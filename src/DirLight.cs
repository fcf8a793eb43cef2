/*
 * While enabled, spawns a copy of template as a child every deltaTime seconds, starting one frame
 * after enabling. Disabling stops the spawning, and copies already spawned remain as children.
 */
using System.Collections;
using UnityEngine;

public class DirLight : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnEnable()
    {
        base.StartCoroutine(this.LightGoing());
    }

    private void OnDisable()
    {
        base.StopAllCoroutines();
    }

    private IEnumerator LightGoing()
    {
        // Waits one frame before the first spawn.
        yield return 0;
        for (; ; )
        {
            GameObject obj = NGUITools.AddChild(base.gameObject, this.template);
            obj.SetActive(true);
            yield return new WaitForSeconds(this.deltaTime);
        }
    }

    public GameObject template;

    public float deltaTime = 0.5f;
}
