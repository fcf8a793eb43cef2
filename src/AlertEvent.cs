/*
 * Either button closes the popup by destroying the game object this component is on.
 */
using UnityEngine;

public class AlertEvent : MonoBehaviour
{
    public UIItemStorage storage;
    public int slot = 0;

    public void OnYesClick()
    {
        GameObject.Destroy(this.gameObject);
    }

    public void OnNoClick()
    {
        GameObject.Destroy(this.gameObject);
    }
}
