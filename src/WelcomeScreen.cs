/*
 * On Start, runs a coroutine that waits one frame, then starts loading the AccountLogin scene
 * asynchronously and keeps the operation in async.
 */
using UnityEngine;
using System.Collections.Generic;

using PrireLin;
using PrireLin.Managers;
using PrireLin.Utils;

public class WelcomeScreen : MonoBehaviour
{
    AsyncOperation async;

    void Awake()
    {
    }

    void Start()
    {
        StartCoroutine(LoadStartScene());
    }

    System.Collections.IEnumerator LoadStartScene()
    {
        yield return null;

        async = Application.LoadLevelAsync("AccountLogin");

        yield return null;
    }
}
