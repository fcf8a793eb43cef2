/*
 * A Scene subclass whose only addition is a public birthPos Transform.
 */
using UnityEngine;

public class DungeonsScene : Scene
{
    public Transform birthPos;
}
