using UnityEngine;

/// <summary>
/// The account login panel. Its pages are made on first use by AccountLoginMediator and kept here.
/// </summary>
public class AccountLoginView : MonoBehaviour
{
    public GameObject GameTitle;

    public PageNotice pagePlatformNotice { get; set; }
    public PageCheckUpdate pageCheckUpdate { get; set; }
    public PageLocalLogin pageLocalLogin { get; set; }
    public AccountView accountView { get; set; }

    /// <summary>
    /// The title shows once ACCOUNTLOGIN_PLAY_TITLE_ANI comes.
    /// </summary>
    public void Init()
    {
        if (GameTitle != null)
        {
            GameTitle.SetActive(false);
        }
    }
}
