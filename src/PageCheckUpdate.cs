using UnityEngine;

/// <summary>
/// Tells that the chosen server needs newer resources; confirming goes back to the login flow.
/// </summary>
public class PageCheckUpdate : MonoBehaviour
{
    public UILabel txtInfo;
    public UIButton btnConfirm;

    private VersionUpdateParam _param;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnConfirm).onClick = OnClickbtnConfirm;
    }

    public void ShowUpdateInfo(VersionUpdateParam param)
    {
        _param = param;
        txtInfo.text = param.serverInfo == null ? string.Empty : param.serverInfo.server_name;
    }

    void OnClickbtnConfirm(GameObject go)
    {
        gameObject.SetActive(false);
        if (_param != null && _param.backAction != null)
        {
            _param.backAction(_param);
        }
    }
}
