/*
 * Collects the game server list from paged server responses and picks which server the login
 * screen shows. Init registers three response handlers, requests the test and recent area lists,
 * then requests the main list. Responses are merged into a dictionary keyed by server id, and the
 * pages already received are tracked so the list UI can request more. Selection and lookups
 * consult that dictionary first and the test list second. The UI shows 10 servers per page while
 * the server sends 100 per response, so UI page numbers are converted before each request.
 */
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin;
using PrireLin.Managers;


/// <summary>
/// Pairs a server with a callback that receives this same object.
/// </summary>
public class VersionUpdateParam
{
    public ServerInfo serverInfo;
    public System.Action<VersionUpdateParam> backAction;
}

/// <summary>
/// 服务器信息管理器
/// </summary>
public class ServerInfoManager
{
    private const int serverPageCount = 100;  //接收服务端返回默认100条数据
    public const int pageCount = 10; //服务器列表显示为10条一页

    public ServerListResp serverListResp; // 服务器列表  10条一页
    public string platformnotice; // 平台公告
    private CenterAccountLoginResp _accountLoginInfo;
    /// <summary>
    /// Servers merged from every response, keyed by server_id; a later entry with the same id
    /// replaces the earlier one.
    /// </summary>
    private Dictionary<int, ServerInfo> _serverAllList = new Dictionary<int, ServerInfo>(); // 服务器列表
    /// <summary>
    /// Keys are server-side page numbers already received; only their presence is checked.
    /// </summary>
    private Dictionary<int, bool> pageRequestStateDic = new Dictionary<int, bool>();  //分页请求状态字典

    public ServerInfo[] testServerLit; // 测试服列表
    public ServerInfo[] bestServerList; // 最近服

    public CenterAccountLoginResp accountLoginInfo
    {
        get { return _accountLoginInfo; }
        set { _accountLoginInfo = value; }
    }

    public string LoginAccountName
    {
        get { if (accountLoginInfo == null) { return null; } else { return accountLoginInfo.account; } }
    }

    public string LoginAccountTicket
    {
        get { if (accountLoginInfo == null) { return null; } else { return accountLoginInfo.ticket; } }
    }

    /// <summary>
    /// Created by the static initializer; while it runs, _instance is still null so the constructor
    /// check passes, and any later new throws.
    /// </summary>
    private static ServerInfoManager _instance = new ServerInfoManager();
    public static ServerInfoManager instance { get { return _instance; } }

    public ServerInfoManager()
    {
        if (_instance != null)
        {
            throw new UnityEngine.UnityException("Error: Please use instance to get ServerInfoManager.");
        }
    }

    public void Init()
    {
        ProtocolManager.instance.AddProtocolListener(10030, _OnGetServerListResp);
        ProtocolManager.instance.AddProtocolListener(10031, _OnPageServerListResp);
        ProtocolManager.instance.AddProtocolListener(10032, _OnAreaServerListResp);

        // Negative area ids from config skip the request.
        getSpecialServerList(ConfigManager.instance.GetTestServerAreaID());
        getSpecialServerList(ConfigManager.instance.GetBestServerAreaID());

        GetServerList();
    }

    /// <summary>
    /// 获取特殊服务器列表
    /// </summary>
    /// <param name="areaId"></param>
    private void getSpecialServerList(int areaId) {
        if (areaId >= 0) {
            AreaServerListReq areaReq = new AreaServerListReq();
            areaReq.area_id = areaId;
            ProtocolManager.instance.SendMessage(10032, areaReq);
        }
    }

    /// <summary>
    /// 获取服务器列表
    /// </summary>
    private void GetServerList()
    {
        ServerListReq req = new ServerListReq();
        List<ServerInfo> serHis = SettingManager.instance.accountData.serverHistoryList; // 服务器列表
        // Sends the ids from the account's server history in order, or an empty array when there
        // is no history.
        req.server_ids = new int[serHis != null ? serHis.Count : 0];
        if (serHis != null && serHis.Count > 0) {
            for (int i = 0; i < serHis.Count; i++) {
                req.server_ids[i] = serHis[i].server_id;
            }
        }
        req.platform = ConfigManager.instance.CurPlatformName;
        req.version = ConfigManager.instance.GetVersion();
        req.area_id = ConfigManager.instance.GetServerAreaID();

        ProtocolManager.instance.SendMessage(10030, req);
    }

    /// <summary>
    /// 获取特殊地区服务器回包消息
    /// </summary>
    /// <param name="args"></param>
    private void _OnAreaServerListResp(params System.Object[] args) {
        AreaServerListResp areaSerResp = args[1] as AreaServerListResp;
        // The response is routed by comparing its area id with the configured test and recent ids;
        // one matching neither is dropped.
        if (areaSerResp.area_id == ConfigManager.instance.GetTestServerAreaID()) {
            testServerLit = areaSerResp.server_list;
        }
        else if (areaSerResp.area_id == ConfigManager.instance.GetBestServerAreaID()) {
            bestServerList = areaSerResp.server_list;
        }
    }

    /// <summary>
    /// 收到服务器列表返回消息
    /// </summary>
    /// <param name="args"></param>
    private void _OnGetServerListResp(params System.Object[] args)
    {
        // Unsubscribes itself first, so only the first 10030 response is handled; later pages
        // arrive through 10031.
        ProtocolManager.instance.RemoveProtocolListener(10030, _OnGetServerListResp);

        serverListResp = args[1] as ServerListResp;
        // Page tracking restarts with the new list, then this response's page is marked received
        // before the state machine moves on.
        pageRequestStateDic = new Dictionary<int, bool>();

        insertSerInfoPageToAllList(serverListResp.server_list);
        pageRequestStateDic[serverListResp.page] = true;

        StateMachine.Instance.Event(StateIDDefine.GetResourceSuc);
    }

    /// <summary>
    /// 初始化服务器列表
    /// </summary>
    public void InitServerList() {

        // With no servers known it still sends the notification, with null as the server.
        if (_serverAllList.Count == 0) {
            Facade.Instance.SendNotification(NoticeDefine.ACCOUNTLOGIN_SHOW_LAST_SERVER, null);
            return;
        }

        ServerInfo serInfo = SettingManager.instance.accountData.lastServerInfo; // 上次登录的信息

        // The saved server is looked up again so the current entry replaces the stored copy; if
        // the id is no longer known the lookup gives null and the fallback below chooses one.
        if (serInfo != null && serInfo.server_id != 0)
        {
            serInfo = getServerInfoById(serInfo.server_id);
        }

        if (serInfo == null || serInfo.server_id == 0) {
            serInfo = GetServerInfoOfLately();
        }

        Facade.Instance.SendNotification(NoticeDefine.ACCOUNTLOGIN_SHOW_LAST_SERVER, serInfo);
    }

    /// <summary>
    /// 显示服务器列表
    /// </summary>
    public void ShowServerList() {
        Facade.Instance.SendNotification(NoticeDefine.ACCOUNTLOGIN_SHOW_SERVER_LIST);
    }

    /// <summary>
    /// 显示分页请求操作（10条一页）
    /// </summary>
    public void OnPageServerListReq(int page)
    {
        PageServerListReq req = new PageServerListReq();
        // Integer math maps the 10-per-page UI index to a 100-per-page server index: UI pages 0 to
        // 9 give 1, and page 12 gives 12*10/100+1 = 2.
        req.page = page * pageCount / serverPageCount + 1;//服务器一页默认返回100条数据 
        req.platform = ConfigManager.instance.CurPlatformName;
        req.area_id = ConfigManager.instance.GetServerAreaID();

        ProtocolManager.instance.SendMessage(10031, req);
    }

    private void _OnPageServerListResp(params System.Object[] args)
    {
        PageServerListResp req = args[1] as PageServerListResp;
        insertSerInfoPageToAllList(req.server_list);
        pageRequestStateDic[req.page] = true;

        Facade.Instance.SendNotification(NoticeDefine.SERVER_LIST_CHANGE_PAGE);
    }

    public ServerInfo getServerInfoById(int serverID)
    {
        // Checks the merged list, then the test list; returns null when neither has the id.
        if (_serverAllList.ContainsKey(serverID))
        {
            return _serverAllList[serverID];
        }
        if (testServerLit != null && testServerLit.Length > 0) {
            for (int i = 0; i < testServerLit.Length; i++) {
                ServerInfo curSer = testServerLit[i];
                if (curSer.server_id == serverID)
                {
                    return curSer;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 是否在测试服列表
    /// </summary>
    /// <param name="serverID"></param>
    /// <returns></returns>
    public bool IsInTestServerList(int serverID) {
        if (testServerLit != null && testServerLit.Length > 0) {
            for (int i = 0; i < testServerLit.Length; i++) {
                ServerInfo curSer = testServerLit[i];
                if (curSer.server_id == serverID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 插入服务器信息列表到全部服务器列表
    /// </summary>
    /// <param name="infoList"></param>
    public void insertSerInfoPageToAllList(ServerInfo[] infoList)
    {
        for (int i = 0; i < infoList.Length; i++)
        {
            ServerInfo info = infoList[i];
            // Null entries are skipped.
            if (info != null)
            {
                if (_serverAllList.ContainsKey(info.server_id))
                {
                    _serverAllList[info.server_id] = info;
                }
                else
                {
                    _serverAllList.Add(info.server_id, info);
                }
            }
        }
    }

    public bool hasSerInfoPageBySerId(int serverId, int page)
    {
        if (!_serverAllList.ContainsKey(serverId))
        {
            return false;
        }
        // Same page conversion as OnPageServerListReq; also false when the server id itself has
        // not been merged yet.
        int realPage = page * pageCount / serverPageCount + 1;
        return pageRequestStateDic.ContainsKey(realPage);
    }
    /// <summary>
    /// 获取最近登录的服务器列表
    /// </summary>
    /// <returns></returns>
    public ServerInfo GetServerInfoOfLately()
    {
        // Fallback order, always skipping status 5: first a new server (special_status 1) in the
        // merged list, then one in the test list, then any server in the merged list, then any in
        // the test list; null if all fail. The merged list is walked in dictionary enumeration
        // order.
        foreach (ServerInfo info in _serverAllList.Values)
        {
            if (info != null && info.status != 5)
            {
                if (info.special_status == 1)//判断是否为新服
                {
                    return info;
                }
            }
        }

        if (testServerLit != null && testServerLit.Length > 0) {
            foreach (ServerInfo info in testServerLit)
            {
                if (info != null && info.status != 5)
                {
                    if (info.special_status == 1)//判断是否为新服
                    {
                        return info;
                    }
                }
            }
        }


        foreach (ServerInfo info in _serverAllList.Values)
        {
            if (info != null && info.status != 5)
            {
                return info;
            }
        }

        if (testServerLit != null && testServerLit.Length > 0) {
            foreach (ServerInfo info in testServerLit) {
                if (info != null && info.status != 5) {
                    return info;
                }
            }
        }

        return null;
    }

    public List<ServerInfo> GetStayOpenServerList()
    {
        List<ServerInfo> infos = new List<ServerInfo>();
        if (serverListResp == null || serverListResp.server_list == null || serverListResp.server_list.Length == 0)
        {
            return infos;
        }

        // Walks the first response's list from the end, keeping up to 3 servers with status 5;
        // e.g. statuses [5,1,5,5,5] yield indices 4, 3 and 2.
        for (int i = serverListResp.server_list.Length - 1; i >= 0; i--)
        {
            ServerInfo info = serverListResp.server_list[i];
            if (info != null && info.status == 5)
            {
                infos.Add(info);
                if (infos.Count == 3)
                {
                    break;
                }
            }
        }

        // When none is found, the first listed server is returned alone, whatever its status.
        if (infos.Count == 0)
        {
            ServerInfo info = serverListResp.server_list[0];
            if (info != null)
            {
                infos.Add(info);
            }
        }
        return infos;
    }

    public bool IsVersionMatch(ServerInfo info)
    {
        if (info == null)
        {
            return false;
        }
        // 版本假设是一样的
        bool tmpRes = true;
        string curVer = ConfigManager.instance.GetVersion();
        // An empty server version counts as a match, so only a non-empty, differing version fails.
        if (curVer != info.version && info.version != string.Empty)//如果服返回的版本号和设置的版本号不匹配
        {
            tmpRes = false;
        }
        return tmpRes;
    }

    /// <summary>
    ///  版本号是否一致
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public bool CanEnterGame(ServerInfo info)
    {
        // Unlike IsVersionMatch, this needs exact equality, with no exception for an empty server
        // version.
        string curVer = ConfigManager.instance.GetVersion();
        string serverVer = info.version;
        return curVer == serverVer;
    }
}

public class QuickLoginData
{
    public string accountname;
    public RoleSnapshot role;   // 角色简要信息
    public ServerInfo server;   // 服务器信息
}
