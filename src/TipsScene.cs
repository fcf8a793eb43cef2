/*
 * A Scene subclass that only adds a birth position Transform set in the inspector.
 */
using UnityEngine;

public class TipsScene : Scene
{
    public Transform birthPos;

    public TipsScene()
    {
    }
}
