/*
 * A scene type that adds one transform, birthPos, to Scene.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

public class InstantMessageScene : Scene
{
    public  Transform birthPos;

}
