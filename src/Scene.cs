/*
 * Extends the shared Scene singleton with cameras and layers for the 2D UI and the login screen,
 * found the first time they are needed. Each getter calls _InitLayer when its field is null.
 * _InitLayer scans Camera.allCameras by tag and takes the first child of the UICamera2D camera as
 * the 2D UI layer. Clear nulls all cached references, so the next access searches again.
 */
using UnityEngine;
using PrireLin;
using PrireLin.Utilities;
using PrireLin.Managers;





public class Scene : PrireLin.Utilities.Scene
{
    public Camera mCamera;
    public UIAnchor root;
    public Transform uiLayer;

    private Camera _uiCamera2D;
    private Transform _uiLayer2D;

    private Camera _loginCamera;
    private Transform _loginLayer;

    public static Scene Instance
    {
        get
        {
            // Null if the shared instance is not this subclass.
            return PrireLin.Utilities.Scene.instance as Scene;
        }
    }

    public Camera uiCamera2D
    {
        get
        {
            if (_uiCamera2D == null)
            {
                _InitLayer();
            }
            return _uiCamera2D;
        }
    }

    public Transform uiLayer2D
    {
        get
        {
            if (_uiLayer2D == null)
            {
                _InitLayer();
            }
            return _uiLayer2D;
        }
    }

    public Camera loginCamera
    {
        get
        {
            if (_loginCamera == null)
            {
                _InitLayer();
            }
            return _loginCamera;
        }
    }

    public Transform loginLayer
    {
        get
        {
            if (_loginLayer == null)
            {
                _InitLayer();
            }
            return _loginLayer;
        }
    }

    public void Clear()
    {
        mCamera = null;
        root = null;
        uiLayer = null;
        _uiCamera2D = null;
        _uiLayer2D = null;

        _loginCamera = null;
        _loginLayer = null;
    }

    protected override void _InitLayer()
    {
        // One call fills every field it can, so a single getter's miss also refreshes the others,
        // including mCamera.
        mCamera = Camera.main;
        foreach (Camera cam in Camera.allCameras)
        {
            // If several cameras carry the same tag, the last one scanned wins.
            if (cam.gameObject.tag == "UICamera2D")
            {
                _uiCamera2D = cam;
                _uiLayer2D = _uiCamera2D.transform.GetChild(0);
            }
            if (cam.gameObject.tag == "LoginCamera")
            {
                _loginCamera = cam;
                // Children are checked in order, and the first one that is named Panel or has a
                // UIAnchor becomes the login layer.
                for (int i = 0; i < _loginCamera.transform.childCount; i++)
                {
                    Transform child = _loginCamera.transform.GetChild(i);
                    if (child.name == "Panel")
                    {
                        _loginLayer = child;
                        break;
                    }
                    else if (child.GetComponent<UIAnchor>() != null)
                    {
                        _loginLayer = child;
                        break;
                    }
                }
            }
        }
    }
}
