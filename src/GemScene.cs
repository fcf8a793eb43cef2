/*
 * Gem screen scene holding only an inspector-assigned birthPos transform.
 */
using UnityEngine;

public class GemScene : Scene {

	public Transform birthPos;

}
