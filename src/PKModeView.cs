using UnityEngine;

/// <summary>
/// The PK mode button of the player info bar; the bar turns the mode itself.
/// </summary>
public class PKModeView : MonoBehaviour
{
}
