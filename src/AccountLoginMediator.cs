/*
 * Drives the account-login screen's UI from PureMVC notifications. The constructor reuses the
 * panel already attached to the scene's birthPos, or pulls a new one from Pool and records it
 * there, then initializes its AccountLoginView. HandleNotification routes each of the nine
 * subscribed names to a private handler. Most handlers create a sub-page under the panel on first
 * use and only reactivate it on later calls, then fill it from the notification body. Server picks
 * are written to PlayerManager.playerServerInfo, and a login response with result 1 hands off to
 * LoginModule through ModuleManager.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class AccountLoginMediator : Mediator
{
    /// <summary>
    /// Read from Scene.Instance, so the current scene must be an AccountLoginScene when the
    /// mediator is constructed; its birthPos is where the panel is kept.
    /// </summary>
    private AccountLoginScene _scene;
    /// <summary>
    /// Stays null if the panel has no AccountLoginView; ShowPlatformNotice, LocalLogin and the
    /// other handlers that check it then skip their work.
    /// </summary>
    private AccountLoginView _UI;
    private bool isDuringQuickLogin = false;
    public AccountLoginMediator()
        : base(NAME)
    {
        _scene = Scene.Instance as AccountLoginScene;
        GameObject g;
        // First construction on this scene: load the panel prefab under uiLayer and store its
        // transform, so a later mediator on the same scene finds it.
        if (_scene.birthPos == null)
        {
            g = Pool.Get(@"UI/Prefab/AccountLogin/AccountLoginPanel", _scene.uiLayer);
            _scene.birthPos = g.transform;
        }
        else
        {
            // The panel already exists, so it is reused instead of pulling a second copy from the
            // pool.
            g = _scene.birthPos.gameObject;
        }
        _UI = g.GetComponent<AccountLoginView>();
        if (_UI != null)
        {
            _UI.Init();
        }
    }

    /// <summary>
    /// Key the facade uses to register and remove this mediator; it hides the base NAME through
    /// new.
    /// </summary>
    public new static string NAME = "AccountLoginMediator";

    /// <summary>
    /// notes
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Each name listed here has a case in HandleNotification, and names not listed never reach
        // it.
        List<string> rst = new List<string>();
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_SHOW_LAST_SERVER);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_SHOW_SERVER_LIST);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_SELECT_SERVER);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_NEED_VERSION_UP);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_LOGIN_DONE);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_PLAY_TITLE_ANI);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_LOCAL_LOGIN);
        rst.Add(AccountLoginNotes.SERVER_LIST_CHANGE_PAGE);
        rst.Add(AccountLoginNotes.ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE);
        return rst;
    }

    /// <summary>
    /// HandleNotification
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        // Bodies are cast with as, so a body of the wrong type reaches its handler as null.
        switch (notification.Name)
        {

            case AccountLoginNotes.ACCOUNTLOGIN_LOCAL_LOGIN:
                LocalLogin();
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_SHOW_LAST_SERVER:
                ShowEnterGameView((notification.Body as ServerInfo));
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_SHOW_SERVER_LIST:
                ShowServerList();
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_SELECT_SERVER:
                SelectServer(notification.Body as ServerInfo);
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_NEED_VERSION_UP:
                OnNeedVersionUp(notification.Body as VersionUpdateParam);
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_LOGIN_DONE:
                OnLoginDone(notification.Body as AccountLoginResp);
                break;

            case AccountLoginNotes.ACCOUNTLOGIN_PLAY_TITLE_ANI:
                OnPlayTitleAni();
                break;
            case AccountLoginNotes.SERVER_LIST_CHANGE_PAGE:
                OnUpdateServerListPage();
                break;
            case AccountLoginNotes.ACCOUNTLOGIN_SHOW_PLATFORM_NOTICE:
                ShowPlatformNotice(notification.Body as string);
                break;
        }
    }

    /// <summary>
    /// The body is the greeting string that AccountState sends after a successful account login;
    /// the page is created on the first call and reactivated on later ones, then its tween is
    /// started and its text set.
    /// </summary>
    void ShowPlatformNotice(string notice)
    {
        if (_UI != null)
        {
            if (_UI.pagePlatformNotice == null)
            {
                GameObject go = Pool.Get(@"UI/Prefab/AccountLogin/PagePlatformNotice", _UI.gameObject.transform);
                _UI.pagePlatformNotice = go.GetComponent<PageNotice>();
            }
            else
            {
                _UI.pagePlatformNotice.gameObject.SetActive(true);
            }
            _UI.pagePlatformNotice.twNotice.Play(true);
            _UI.pagePlatformNotice.txtNotice.text = notice;
        }
    }

    /// <summary>
    /// Shows the title object; nothing in this class hides it again.
    /// </summary>
    void OnPlayTitleAni()
    {
        if (_UI != null)
        {
            _UI.GameTitle.SetActive(true);
        }
    }
    void OnLoginDone(AccountLoginResp resp)
    {
        // Only result 1 moves on, passing the whole response to LoginModule; any other result
        // leaves the screen as it is.
        if (resp.result == 1)
        {
            ModuleManager.instance.GotoModule(typeof(LoginModule), resp);
        }
    }

    /// <summary>
    /// 需要更新资源
    /// </summary>
    void OnNeedVersionUp(VersionUpdateParam param)
    {
        if (_UI != null)
        {
            if (_UI.pageCheckUpdate == null)
            {
                GameObject go = Pool.Get(@"UI/Prefab/AccountLogin/PageCheckUpdate", _UI.gameObject.transform);
                _UI.pageCheckUpdate = go.GetComponent<PageCheckUpdate>();
            }
            else
            {
                _UI.pageCheckUpdate.gameObject.SetActive(true);
            }
            // The param carries the server info and the backAction that AccountState builds to
            // resume its loading chain once the update page is done.
            _UI.pageCheckUpdate.ShowUpdateInfo(param);
        }
    }

    /// <summary>
    /// 本地帐号登录
    /// </summary>
    void LocalLogin()
    {
        if (_UI != null)
        {
            if (_UI.pageLocalLogin == null)
            {
                GameObject go = Pool.Get(@"UI/Prefab/AccountLogin/PageLocalLogin", _UI.gameObject.transform);
                _UI.pageLocalLogin = go.GetComponent<PageLocalLogin>();
            }
            else
            {
                _UI.pageLocalLogin.gameObject.SetActive(true);
            }
            // Runs on both the first and later showings, so the page is refreshed every time this
            // note arrives.
            _UI.pageLocalLogin.UpdatePageLocalLogin();
        }
    }

    /// <summary>
    /// 进入游戏界面
    /// </summary>
    void ShowEnterGameView(ServerInfo info)
    {
        if (_UI != null)
        {
            // Hide the local-login page so the enter-game view replaces it.
            if (_UI.pageLocalLogin != null)
            {
                _UI.pageLocalLogin.gameObject.SetActive(false);
            }
            // Must run before accountView is used, because it creates the view on the first call.
            InitEnterGameView();
            _UI.accountView.showEnterGameView(info);
            // A null info still reaches showEnterGameView but leaves the stored server unchanged.
            if (info != null)
            {
                PlayerManager.instance.playerServerInfo = info;
            }
            // Each time this note is handled, the state machine is initialized into GameState.
            StateMachine.Instance.Init<GameState>();
        }
    }

    /// <summary>
    /// 显示服务器列表
    /// </summary>
    void ShowServerList()
    {
        if (_UI != null)
        {
            // No InitEnterGameView call here, so accountView must already exist from an earlier
            // ShowEnterGameView.
            _UI.accountView.showServerList();
        }
    }

    void OnUpdateServerListPage()
    {
        // Same precondition as ShowServerList: accountView must already exist.
        _UI.accountView.UpdateServerListPage();
    }

    /// <summary>
    /// Called only from ShowEnterGameView after _UI has been checked, which is why _UI itself is
    /// not checked here.
    /// </summary>
    void InitEnterGameView()
    {
        if (_UI.accountView == null)
        {
            GameObject go = Pool.Get(@"UI/Prefab/AccountLogin/AccountView", _UI.gameObject.transform);
            _UI.accountView = go.GetComponent<AccountView>();
        }
        else
        {
            _UI.accountView.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 选择服务器
    /// </summary>
    void SelectServer(ServerInfo info)
    {
        // Stores the pick and redraws the enter-game view; unlike ShowEnterGameView it neither
        // creates accountView nor changes the state machine.
        if (_UI != null)
        {
            if (info != null)
            {
                PlayerManager.instance.playerServerInfo = info;
            }
            _UI.accountView.showEnterGameView(info);
        }
    }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
}
