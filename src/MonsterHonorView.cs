/*
 * Holds inspector references to an honor-count label and its container object.
 */
using UnityEngine;

public class MonsterHonorView : MonoBehaviour 
{
    public UILabel TxtHonorCount;
    public GameObject HonorView;
}
