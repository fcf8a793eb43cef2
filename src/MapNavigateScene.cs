/*
 * Scene subclass exposing a public birthPos transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapNavigateScene : Scene
{
    public Transform birthPos;
}
