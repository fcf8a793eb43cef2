using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The platform notice after sign-in. Closing it goes on to the server selection.
/// </summary>
public class PageNotice : MonoBehaviour
{
    public TweenAlpha twNotice;
    public UILabel txtNotice;
    public UIButton btnClose;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }

    void OnClickbtnClose(GameObject go)
    {
        gameObject.SetActive(false);
        Facade.Instance.SendNotification(AccountLoginNotes.ACCOUNTLOGIN_PLATFORM_NOTICE_DONE);
        StateMachine.Instance.Event(PreGameState.ShowSelectServer);
    }
}
