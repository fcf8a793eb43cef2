using UnityEngine;

/// <summary>
/// Root of the AccountLogin scene. birthPos holds the account login panel once it is made (not
/// part of the scene itself).
/// </summary>
public class AccountLoginScene : Scene
{
    public Transform birthPos { get; set; }
}
