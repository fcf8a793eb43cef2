/*
 * Scene subclass exposing a birth position transform set in the inspector.
 */
using UnityEngine;

public class ActivityScene : Scene {

	public Transform birthPos;

}
