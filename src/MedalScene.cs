/*
 * Scene subclass exposing a public birthPos transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalScene : Scene
{
    public Transform birthPos;
}
