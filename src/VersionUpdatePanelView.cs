/*
 * Shows a version update notice. The update button passes the data given to SetUpdateInfo to
 * SDKGameNotice.ShowDownload and then destroys the panel; the close button only destroys it.
 */
using UnityEngine;

public class VersionUpdatePanelView : MonoBehaviour {

    public UILabel TxtVersionInfo;
    public UIButton BtnUpdate;
    public UIButton BtnClose;

    private object[] UpdateData;

	// Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(BtnUpdate).onClick = OnClickUpdate;
        Pool.GetComponent<UIEventListener>(BtnClose).onClick = OnClickClose;
    }

    void OnClickClose(GameObject go) {
        Destroy(gameObject);
    }

    void OnClickUpdate(GameObject go) {
        SDKGameNotice.Instance.ShowDownload(UpdateData);
        OnClickClose(null);
    }

    /// <summary>
    /// This must be called before the update button is clicked so that UpdateData is set.
    /// </summary>
    public void SetUpdateInfo(string info, object[] data) {
        TxtVersionInfo.text = info;
        UpdateData = data;
    }
}
