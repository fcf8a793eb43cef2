/*
 * Drives the server step of login, keeping either the enter-game panel or the server list active,
 * never both. showServerList rebuilds the list from ServerInfoManager's stored list response,
 * taking one pooled ServerItem per server; clicking an item sends the select-server notification
 * with its ServerInfo. Enter connects through the state machine with PlayerManager's stored
 * server, and change server asks ServerInfoManager to show the list.
 */
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Server choice: the enter-game view (the chosen server, enter, change server) and the server
/// list (one ServerItem per server of the current page; a click selects it).
/// </summary>
public class AccountView : MonoBehaviour
{
    public const string SERVER_ITEM = "UI/Prefab/AccountLogin/ServerItem";

    public GameObject enterGameView;
    public UILabel txtServerName;
    public UIButton btnEnterGame;
    public UIButton btnChangeServer;
    public GameObject serverListView;
    public UIGrid serverGrid;

    /// <summary>
    /// Items now taken from the pool, kept so the next rebuild can return every one of them before
    /// taking new ones.
    /// </summary>
    private List<ServerItem> _items = new List<ServerItem>();

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnEnterGame).onClick = OnClickbtnEnterGame;
        Pool.GetComponent<UIEventListener>(btnChangeServer).onClick = OnClickbtnChangeServer;
    }

    public void showEnterGameView(ServerInfo info)
    {
        serverListView.SetActive(false);
        enterGameView.SetActive(true);
        // A null argument falls back to the player's stored server; if that is null too, the label
        // is blanked rather than left on an older name.
        ServerInfo server = info != null ? info : PlayerManager.instance.playerServerInfo;
        txtServerName.text = server == null ? string.Empty : server.server_name;
    }

    public void showServerList()
    {
        enterGameView.SetActive(false);
        serverListView.SetActive(true);
        UpdateServerListPage();
    }

    public void UpdateServerListPage()
    {
        // Old items go back first, so a missing response below leaves the grid empty instead of
        // stale.
        foreach (ServerItem item in _items)
        {
            Pool.Recycle(item.gameObject, SERVER_ITEM);
        }
        _items.Clear();
        ServerListResp resp = ServerInfoManager.instance.serverListResp;
        if (resp == null || resp.server_list == null)
        {
            return;
        }
        foreach (ServerInfo info in resp.server_list)
        {
            GameObject go = Pool.Get(SERVER_ITEM, serverGrid.transform);
            // A failed take is skipped; the remaining servers still get items.
            if (go == null)
            {
                continue;
            }
            ServerItem item = Pool.GetComponent<ServerItem>(go);
            item.SetInfo(info);
            _items.Add(item);
        }
        serverGrid.Reposition();
    }

    void OnClickbtnEnterGame(GameObject go)
    {
        ServerInfo server = PlayerManager.instance.playerServerInfo;
        // With no stored server the click does nothing.
        if (server == null)
        {
            return;
        }
        StateMachine.Instance.Event(GameState.ConnectGameServer, server);
    }

    void OnClickbtnChangeServer(GameObject go)
    {
        ServerInfoManager.instance.ShowServerList();
    }
}

/// <summary>
/// One server of the server list: its name; a click selects it.
/// </summary>
public class ServerItem : MonoBehaviour
{
    public UILabel txtName;

    private ServerInfo _info;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(gameObject).onClick = OnClickItem;
    }

    public void SetInfo(ServerInfo info)
    {
        _info = info;
        // SetInfo reads info's fields, so it must be given a non-null ServerInfo.
        gameObject.name = "Server" + info.server_id;
        txtName.text = info.server_name;
    }

    void OnClickItem(GameObject go)
    {
        // Before SetInfo runs, _info is null and a click sends a null body.
        Facade.Instance.SendNotification(AccountLoginNotes.ACCOUNTLOGIN_SELECT_SERVER, _info);
    }
}
