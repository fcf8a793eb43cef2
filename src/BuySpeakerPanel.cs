/*
 * Assigns the close and confirm buttons' click handlers through UIEventListener components
 * obtained from Pool when the panel starts.
 */
using UnityEngine;

public class BuySpeakerPanel : MonoBehaviour {

    public UIButton btnClose;
    public UIButton btnConfirm;
    public UILabel txtPrice;

	void Start () {

        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickConfirm;
	}

    void OnClickClose(GameObject go)
    {
    
    }

    void OnClickConfirm(GameObject go)
    { 
    
    }
}
