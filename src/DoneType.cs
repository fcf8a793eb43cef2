// The teardown steps whose dispose order a manager takes (MapSceneManager.OnInit).
// src/ gives no value; plain declaration order.
public enum DoneType
{
    DESTROY_SCENE,
}
