/*
 * Scene subclass that only exposes a birthPos Transform.
 */
using UnityEngine;

public class WarehouseScene : Scene
{
    public Transform birthPos;
}
