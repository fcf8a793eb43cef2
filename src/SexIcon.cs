using UnityEngine;

/// <summary>
/// Behaviour with no code; the Start and Update bodies are empty.
/// </summary>
public class SexIcon : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

}
