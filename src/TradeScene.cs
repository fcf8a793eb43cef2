/*
 * A Scene subclass that adds only the birthPos transform.
 */
using UnityEngine;

public class TradeScene : Scene
{
    public Transform birthPos;
}
