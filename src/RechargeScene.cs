/*
 * Scene subclass that only exposes a birthPos transform.
 */
using UnityEngine;

public class RechargeScene : Scene
{
    public Transform birthPos;
}
