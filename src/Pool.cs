/*
 * Keeps instances of Resources prefabs for reuse, grouped by a string key. Three maps share the
 * state: loaded prefabs by path, parked lists by key, and each pooled instance's key, which lets
 * Recycle(go) find the list to park it in. Get pops from the key's list before instantiating, so
 * parked objects come back reparented, reset and active.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses instances of prefabs. Get takes a parked instance of the key (the path unless a key is
/// given) or makes one from the prefab; Recycle parks it inactive under the pool, or destroys it
/// when asked to. Loaded prefabs are kept until CleanAll.
/// </summary>
public class Pool : MonoBehaviour
{
    private static Pool _instance;
    public static Pool instance
    {
        get
        {
            if (_instance == null)
            {
                // The object is marked DontDestroyOnLoad, so the pool and every instance parked
                // under it survive scene loads.
                GameObject go = new GameObject("Pool");
                Object.DontDestroyOnLoad(go);
                _instance = go.AddComponent<Pool>();
            }
            return _instance;
        }
    }

    private Dictionary<string, Object> _prefabs = new Dictionary<string, Object>();
    private Dictionary<string, List<GameObject>> _parked = new Dictionary<string, List<GameObject>>();
    private Dictionary<GameObject, string> _keys = new Dictionary<GameObject, string>();

    public static Object GetPrefab(string path)
    {
        Object prefab;
        // prefab == null also catches a cached prefab that Unity reports as destroyed. A failed
        // load is not cached, so each call tries Resources.Load again.
        if (!instance._prefabs.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = Resources.Load(path);
            if (prefab != null)
            {
                instance._prefabs[path] = prefab;
            }
        }
        return prefab;
    }

    public static GameObject Get(string path)
    {
        return Get(path, path, null);
    }

    public static GameObject Get(string path, Transform parent)
    {
        return Get(path, path, parent);
    }

    public static GameObject Get(string key, string path)
    {
        return Get(key, path, null);
    }

    /// <summary>
    /// key picks the parked list to reuse, and path is loaded only when that list is empty. For
    /// example, Get("a", "p") returns an instance recycled under "a" even if it came from another
    /// prefab.
    /// </summary>
    public static GameObject Get(string key, string path, Transform parent)
    {
        GameObject go = instance.TakeParked(key);
        if (go == null)
        {
            GameObject prefab = GetPrefab(path) as GameObject;
            if (prefab == null)
            {
                DaltaVo.LogError("Pool: no prefab " + path);
                return null;
            }
            go = Object.Instantiate(prefab) as GameObject;
            // Drops the "(Clone)" suffix that Instantiate adds, so the name matches the prefab.
            go.name = prefab.name;
            instance._keys[go] = key;
        }
        // Parenting comes before the reset so that localPosition and localScale are relative to
        // the new parent. A null parent leaves the object at the scene root.
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// A panel is made like any pooled object, keyed by its path.
    /// </summary>
    public static GameObject GetPanel(string path, Transform parent)
    {
        return Get(path, path, parent);
    }

    public static void Recycle(GameObject go)
    {
        Recycle(go, false);
    }

    public static void Recycle(GameObject go, bool clearDelete)
    {
        if (go == null)
        {
            return;
        }
        string key;
        // An object the pool never keyed, or any object when clearDelete is true, is destroyed and
        // forgotten instead of parked.
        if (clearDelete || !instance._keys.TryGetValue(go, out key))
        {
            instance._keys.Remove(go);
            Object.Destroy(go);
            return;
        }
        instance.Park(key, go);
    }

    public static void Recycle(GameObject go, string key)
    {
        if (go == null)
        {
            return;
        }
        // Records the key first, so an object made elsewhere is adopted and can later be handed
        // out by Get with this key.
        instance._keys[go] = key;
        instance.Park(key, go);
    }

    public static void CleanAll()
    {
        // Only parked instances are destroyed. Instances in use keep their key entries and can
        // still be recycled, and prefabs load again on demand.
        foreach (List<GameObject> list in instance._parked.Values)
        {
            foreach (GameObject go in list)
            {
                if (go != null)
                {
                    instance._keys.Remove(go);
                    Object.Destroy(go);
                }
            }
        }
        instance._parked.Clear();
        instance._prefabs.Clear();
    }

    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static T GetComponent<T>(Component component) where T : Component
    {
        return GetComponent<T>(component.gameObject);
    }

    private void Park(string key, GameObject go)
    {
        List<GameObject> list;
        if (!_parked.TryGetValue(key, out list))
        {
            list = new List<GameObject>();
            _parked.Add(key, list);
        }
        // Recycling the same object twice parks it only once, so Get cannot hand it to two
        // callers.
        if (list.Contains(go))
        {
            return;
        }
        go.SetActive(false);
        go.transform.parent = transform;
        list.Add(go);
    }

    private GameObject TakeParked(string key)
    {
        List<GameObject> list;
        if (!_parked.TryGetValue(key, out list))
        {
            return null;
        }
        while (list.Count > 0)
        {
            // Takes from the end, so the most recently parked instance is reused first. Entries
            // destroyed elsewhere are removed from the list and skipped.
            GameObject go = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            if (go != null)
            {
                return go;
            }
        }
        return null;
    }
}
