/*
 * Creates a UIViewBase on demand through UIManager, using nType and nTypePath with this GameObject
 * passed in, and keeps it in mViewBase. Reading instance creates the view if needed and always
 * shows it. SetActive switches both this object and the view. SetTypePath destroys the current
 * view and, when Show is true, builds one from the new path. Extra data set through SetDataEx is
 * kept, so a view created later still receives it.
 */
using UnityEngine;

using System;

public class ClonePrefab : MonoBehaviour
{
    private UIViewBase mViewBase;

    public bool nStartInit = false;
    public UIManager.ObjectType nType = UIManager.ObjectType.OT_NONE;
    public string nTypePath = string.Empty;
    private object mDataEx;

    public void SetTypePath(string path, bool Show = true)
    {
        nTypePath = path;
        // Clear destroys the old view's GameObject before ShowViewBase asks for a view built from
        // the new path.
        Clear();
        ShowViewBase(Show);
    }

    public void Reset()
    {
        Clear();
    }


    void ShowActive(GameObject go)
    {
        // Ignores its argument and always hides both this object and the view.
        SetActive(false);
    }


    public void SetActive(bool isTrue)
    {
        gameObject.SetActive(isTrue);
        ShowViewBase(isTrue);
    }

    public UIViewBase instance
    {
        get
        {
            if (mViewBase == null)
            {
                _CreateInstance();
            }
            // Reading instance has a side effect: the view is made active on every access.
            ShowViewBase(true);
            return mViewBase;
        }
    }

    [ContextMenu("Clear")]
    void Clear()
    {
        if (mViewBase != null)
        {
            DestroyImmediate(mViewBase.gameObject);
        }
    }

    void ShowViewBase(bool isTrue)
    {
        if (mViewBase != null)
        {
            mViewBase.gameObject.SetActive(isTrue);
        }
        else
        {
            if (isTrue)
            {
                _CreateInstance();
                mViewBase.gameObject.SetActive(isTrue);
            }

        }
    }

    void Start()
    {
        // When nStartInit is false, the view is created only when something first asks for it.
        if (nStartInit)
        {
            _CreateInstance();
        }
    }

    [ContextMenu("Execute")]
    void Init()
    {
        _CreateInstance();
    }

    /// <summary>
    /// An existing view is returned cast to T, which is null when its type does not match. With
    /// findFromType, creation is first tried by type. If that yields nothing, the method falls back
    /// to nType and nTypePath, and it logs an error when both attempts fail.
    /// </summary>
    public T GetObject<T>(bool findFromType = true) where T : UnityEngine.Component
    {
        if (mViewBase != null)
        {
            return mViewBase as T;
        }
        if (findFromType)
        {
            mViewBase = ManagerTemplate<UIManager>.instance.CreateUIView<T>(gameObject);
            if (mViewBase != null)
            {
                return mViewBase as T;
            }
        }
        mViewBase = ManagerTemplate<UIManager>.instance.CreateUIView(nType, gameObject, nTypePath);
        if (mViewBase != null)
        {
            return mViewBase as T;
        }
        DaltaVo.LogError("未继承UIViewBase类——请继承:" + nTypePath, string.Empty);
        return null;
    }

    /// <summary>
    /// The data is stored so that _CreateInstance can pass it to a view created later. It is
    /// forwarded at once only when a view already exists.
    /// </summary>
    public void SetDataEx(object ob)
    {
        mDataEx = ob;
        if (mViewBase!=null)
        {
            mViewBase.SetDataEx(mDataEx);
        }
    }

    private UIViewBase _CreateInstance()
    {
        if (mViewBase != null)
        {
            return mViewBase;
        }
        // Exceptions from creating the view or from SetDataEx are logged and not rethrown. The
        // caller then receives whatever mViewBase holds, which can be null.
        try
        {
            mViewBase = ManagerTemplate<UIManager>.instance.CreateUIView(nType, gameObject, nTypePath);
            mViewBase.SetDataEx(mDataEx);
        }
        catch (Exception e)
        {
            DaltaVo.Log(e, string.Empty);
        }
        if (mViewBase != null)
        {
            return mViewBase;
        }
        DaltaVo.LogError("未继承UIViewBase类——请继承", string.Empty);
        return mViewBase;
    }
}
