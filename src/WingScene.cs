/*
 * Scene subtype that only carries a birthPos Transform for other code to read.
 */
using PrireLin;
using UnityEngine;

public class WingScene : Scene
{
    public Transform birthPos;
}
