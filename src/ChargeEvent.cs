/*
 * Either button closes the popup by destroying this component's game object.
 */
using UnityEngine;

public class ChargeEvent : MonoBehaviour
{
    public  void OnYesClick()
    {
        GameObject.Destroy(this.gameObject); 
    }

    public void OnNoClick()
    {
        GameObject.Destroy(this.gameObject);
    }

}
