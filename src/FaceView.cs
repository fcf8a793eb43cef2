/*
 * Picker panel opened by ChatView's face button: clicking a face sends that button's name as a
 * "SELECT_FACE" event, which ChatView turns into input text, and any click on a face or close area
 * hides the panel.
 */
using UnityEngine;
using PrireLin.Managers;

public class FaceView : MonoBehaviour {
    public UIButton BtnClose;
    public UIButton BtnCloseArea;
    public UIButton[] BtnFaceList;

    void Start() {
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
        Pool.GetComponent<UIEventListener>(BtnCloseArea).onClick = OnClickClose;

        foreach (UIButton btn in BtnFaceList) {
            Pool.GetComponent<UIEventListener>(btn).onClick = OnClickFace;
        }
    }

    void OnClickFace(GameObject go) {
        EventManager.instance.DispatchEvent(EventManager.instance, "SELECT_FACE", go.name);
        gameObject.SetActive(false);
    }

    void OnClickClose(GameObject go) {
        gameObject.SetActive(false);
    }
}
