/*
 * Scene subclass with one public birthPos transform.
 */
using UnityEngine;
using PrireLin.Managers;

public class MeridiansScene : Scene{
    public Transform birthPos;
	


}
