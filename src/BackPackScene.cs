/*
 * Scene type that exposes a birthPos transform.
 */
using UnityEngine;

public class BackPackScene : Scene {

    public Transform birthPos;
}
