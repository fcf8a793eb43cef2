/*
 * Destroys its own GameObject whenever TweenEnd is invoked.
 */
using System;
using UnityEngine;

public class DirPoint : MonoBehaviour
{
    public void TweenEnd()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
