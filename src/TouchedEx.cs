/*
 * Holds the GameObjects and positions recorded when a touch goes down and when it comes up.
 */
using UnityEngine;


public class TouchedEx
{
    public GameObject downObject;
    public GameObject upObject;
    public Vector3 posDown;
    public Vector3 posUp;
}
