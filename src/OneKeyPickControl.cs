using UnityEngine;

/// <summary>
/// Holds only empty Unity callbacks and has no behaviour.
/// </summary>
public class OneKeyPickControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
