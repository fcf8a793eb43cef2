/*
 * A Scene subtype whose only member is the birthPos transform.
 */
using UnityEngine;
using PrireLin.Managers;

public class VipScene : Scene {
    public Transform birthPos;
}
