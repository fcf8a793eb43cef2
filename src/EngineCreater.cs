using UnityEngine;

using System.Collections;

public class EngineCreater : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(DelayStart());
    }

    IEnumerator DelayStart()
    {
        // Waits for the end of the first frame so the scene is fully set up before the engine is
        // created.
        yield return new WaitForEndOfFrame();

        Object ro = Resources.Load("UI/Prefab/AccountLogin/Engine");

        yield return ro;

        GameObject go = Instantiate(ro) as GameObject;

        yield return go;

        go.name = "Engine";
        // Init is called here explicitly and Engine.Start also calls Init; Init runs the startup
        // once.
        go.GetComponent<Engine>().Init();
    }
}
