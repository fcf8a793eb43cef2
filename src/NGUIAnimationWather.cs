/*
 * Looks up the UISpriteAnimation on the same GameObject at Start and keeps it in ani; Update has
 * an empty body.
 */
using UnityEngine;

public class NGUIAnimationWather : MonoBehaviour
{
    public bool isDestory = false;

    private UISpriteAnimation ani;

    // Use this for initialization
    void Start()
    {
        ani = GetComponent<UISpriteAnimation>();
    }

    void Update()
    {

    }
}
