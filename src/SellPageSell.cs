using UnityEngine;

/// <summary>
/// Tab view with no behaviour of its own.
/// </summary>
public class SellPageSell : UIViewBase {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
