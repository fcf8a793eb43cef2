/*
 * Scene that adds only a birthPos transform, assigned in the editor.
 */
using UnityEngine;

public class TaskScene : Scene
{
    public Transform birthPos;
}
