/*
 * Scene component that only exposes a birth position transform.
 */
using UnityEngine;

public class BillboardScene : Scene {

    public Transform birthPos;
}
