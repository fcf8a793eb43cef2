/*
 * A Scene subclass exposing a birth position Transform set in the inspector.
 */
using UnityEngine;
using static MapInfo;
using PrireLin.Component.Helper;

public class NPCScene : Scene
{
    public Transform birthPos;
}
