/*
 * Guides the hero through a chain of scenes to a target scene. GuideTo runs a breadth-first search
 * over each scene's transfer points, rebuilds the hops from the last found edge back to the start,
 * and walks the hero to the first transfer. Each SCENE_INITED event then takes the next hop, and
 * when none remain the next scene entry hands off to ProcessGuidePropose, which lets task,
 * camp-war, chest or NPC logic act. A non-null finalPath marks that a guide is running, and
 * CancelPathGuide or ProcessGuidePropose clear it. It also passes on the hero's navigation path
 * and arrival events.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;

/// <summary>
/// One search edge: leaving parentSceneID through transfer transferID leads into curSceneID.
/// </summary>
class SceneNode
{
    public int parentSceneID, curSceneID, transferID;

    public SceneNode(int pID, int cID, int tID)
    {
        this.parentSceneID = pID;
        this.curSceneID = cID;
        this.transferID = tID;
    }

    public void logger()
    {
        DaltaVo.LogError("---------parentSceneID------------" + parentSceneID + "-------------transferID---------" + transferID + "-----------curSceneID------------" + curSceneID, "PathFind");
    }

    /// <summary>
    /// Compares all three fields, whereas the search removes duplicates by curSceneID alone in
    /// isInPathSceneList.
    /// </summary>
    public bool EqualsValue(SceneNode node)
    {
        return this.parentSceneID == node.parentSceneID && this.curSceneID == node.curSceneID && this.transferID == node.transferID;
    }
}

public class PathGuideManager : ManagerTemplate<PathGuideManager>
{
    private TransferTbl TransferTpl;

    /// <summary>
    /// Queue of edges found but not yet expanded, in the order they were found.
    /// </summary>
    List<SceneNode> scenePathList;
    /// <summary>
    /// Edges already expanded, plus the final edge into the target; CreatePath walks back through
    /// it by scene id.
    /// </summary>
    List<SceneNode> findedPathList;
    /// <summary>
    /// Hops still to take; IsGuiding reports true whenever it is non-null, even when it is empty.
    /// </summary>
    List<SceneNode> finalPath;

    /// <summary>
    /// Counts FindScene calls in one search; at 100 the search gives up, and every exit path resets
    /// it to 0.
    /// </summary>
    private int MaxFindTimes = 0;

    protected override void OnInit()
    {
        SetDisposeOrder(101);
        TransferTpl = DataManager.instance.GetData<TransferTbl>(ResConfig.TPL_TRANSFER);

        if (TransferTpl == null)
        {
            DaltaVo.LogError("Error: Lost GuildUpgradeInfoTbl", "");
        }

        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_INITED", OnPlayerEnteredScene);
        NavigationAgentComponent.PathFound += OnHeroPathFound;
        NavigationAgentComponent.Arrived += OnHeroArrived;
    }

    protected override void OnDispose()
    {
        CancelPathGuide();
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_INITED", OnPlayerEnteredScene);
        NavigationAgentComponent.PathFound -= OnHeroPathFound;
        NavigationAgentComponent.Arrived -= OnHeroArrived;
    }

    /// <summary>
    /// The hero's path agent: its path starts the guide (the maps draw it); on its arrival the hero
    /// stands at its cell (told to the server) and the guide gets ARRIVED_POSITION.
    /// </summary>
    private void OnHeroPathFound(NavigationAgentComponent agent, SimpleAI.Steering.PolylinePathway path)
    {
        if (agent.gameObject == PlayerManager.instance.playerView)
        {
            EventManager.instance.DispatchEvent(this, GameEvent.START_PATH_GUIDE, path);
        }
    }

    private void OnHeroArrived(NavigationAgentComponent agent)
    {
        if (agent.gameObject == PlayerManager.instance.playerView)
        {
            PlayerManager.heroVO.curGridPos = MapSceneManager.PathGrid.GetNode(agent.transform.position);
            PlayerManager.instance.SynPlayerMove(PlayerManager.heroVO.curGridPos, true);
            EventManager.instance.DispatchEvent(EventManager.instance, GameEvent.ARRIVED_POSITION);
        }
    }

    private void UserInputCancelPathGuide(params object[] args)
    {
        CancelPathGuide();
    }

    public bool IsGuiding()
    {
        return finalPath != null;
    }

    /// <summary>
    /// Removes the arrival listener, drops the hop list and resets the NPC and camp-war targets, so
    /// a later ARRIVED_POSITION no longer continues the guide.
    /// </summary>
    public void CancelPathGuide()
    {
        DaltaVo.LogError("CancelPathGuide", "PathFind");

        EventManager.instance.RemoveEventListener(EventManager.instance, "ARRIVED_POSITION", OnArrivedPosition);
        finalPath = null;
        NpcManager.instance.ResetFindNpc();
        CampWarManager.instance.ResetFindPlayer();
    }

    /// <summary>
    /// Ends the guide, tells FightManager in every case, then gives the arrival to the first
    /// consumer that wants it: the task (turning to face the NPC first if one is being sought), the
    /// camp-war player, the map chest, then the NPC. If none wants it, STOP_PATH_GUIDE is
    /// dispatched.
    /// </summary>
    void ProcessGuidePropose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "ARRIVED_POSITION", OnArrivedPosition);
        finalPath = null;
        FightManager.instance.OnArrivedPosition();
        if (TaskManager.instance.IsInTask())
        {
            if (NpcManager.instance.IsFindNpc())
            {
                NpcManager.instance.FaceToNpc();
            }

            TaskManager.instance.OnArrivedPosition();

        }
        else if (CampWarManager.instance.IsFindPlayer())
        {
            CampWarManager.instance.OnArrivedPosition();
        }
        else if (MapChestManager.instance.IsFindChest())
        {
            MapChestManager.instance.OnArrivedPosition();
        }
        else if (NpcManager.instance.IsFindNpc())
        {
            NpcManager.instance.OnArrivedPosition();
        }
        else
        {
            EventManager.instance.DispatchEvent(PathGuideManager.instance, GameEvent.STOP_PATH_GUIDE);
        }
    }

    /// <summary>
    /// Arrivals from a plain MoveToPosition, with finalPath null, go straight to
    /// ProcessGuidePropose. During a guide finalPath is a list, even when empty, so reaching a
    /// transfer does nothing here and the next SCENE_INITED carries on.
    /// </summary>
    void OnArrivedPosition(params object[] args)
    {
        DaltaVo.LogError("OnArrivedPosition  :" + finalPath, "PathFind");
        if (finalPath != null)
        {
            DaltaVo.LogError("OnArrivedPosition  Count:" + finalPath.Count, "PathFind");
        }

        if (finalPath == null)
        {
            ProcessGuidePropose();
        }
    }

    void OnPlayerEnteredScene(params object[] args)
    {
        //only call transfer at this state   
        if (finalPath != null)
        {
            if (finalPath.Count > 0)
            {
                SceneNode sceneNode = finalPath[0];
                finalPath.RemoveAt(0);
                GuideToTransfer(sceneNode.transferID);
            }
            else
            {
                ProcessGuidePropose();
            }
        }
        else
        {
            EventManager.instance.DispatchEvent(PathGuideManager.instance, GameEvent.STOP_PATH_GUIDE);
        }
    }

    /// <summary>
    /// Walks to the centre of the transfer's rectangle in the current map, with its coordinates cut
    /// to ints.
    /// </summary>
    void GuideToTransfer(int transferID)
    {
        Vector2 point = MapSceneManager.instance.getCurMapTransferRect(transferID).center;

        MoveToPosition((int)point.x, (int)point.y);
    }

    public void MoveToPosition(int posx, int posy)
    {
        // The listener is added before moving, and CancelPathGuide or ProcessGuidePropose remove
        // it again.
        EventManager.instance.AddEventListener(EventManager.instance, "ARRIVED_POSITION", OnArrivedPosition);

        PlayerManager.instance.MoveToPosition(posx, posy);
    }

    //寻路
    public void GuideTo(int toSceneId, System.Action callBack = null)
    {
        // Scene id 0 means no target; it is also the value FindScene returns when no path exists.
        if (toSceneId == 0)
        {
            return;
        }

        int curSceneID = (int)MapSceneManager.curMapID;

        // Each call starts new search lists, so the queue and expanded list from an earlier guide
        // are not reused.
        scenePathList = new List<SceneNode>();
        findedPathList = new List<SceneNode>();

        int tempID = FindScene(curSceneID, toSceneId);

        // When no path is found, a given callback takes the place of the no_path tip, and
        // finalPath keeps whatever value it had before.
        if (tempID == 0)
        {
            DaltaVo.LogError("----------------finalSceneID----no  path---------" + tempID + "toSceneID:" + toSceneId, "PathFind");

            if (callBack == null)
            {
                TipsManager.ShowOTTip("no_path");
            }
            else
            {
                callBack();
            }
            return;
        }

        finalPath = new List<SceneNode>();
        // The last edge added is the one that enters the target scene. Example: from A to target
        // C, with edges A→B and B→C. Expanding A queues A→B, B is moved into findedPathList, and
        // expanding B finds B→C and adds it. That gives [A→B, B→C], and CreatePath puts A→B in
        // front, so finalPath is [A→B, B→C].
        SceneNode node = findedPathList[findedPathList.Count - 1];
        finalPath.Add(node);

        DaltaVo.LogError("findedPathList Count  :" + findedPathList.Count, "PathFind");
        if (findedPathList.Count > 1)
        {
            CreatePath(node, curSceneID, toSceneId);
        }

        // The first hop is taken off and started now; each later hop is taken off on a
        // SCENE_INITED event.
        SceneNode model = finalPath[0];
        finalPath.RemoveAt(0);

        GuideToTransfer(model.transferID);
    }

    private int CreatePath(SceneNode nextNode, int startSceneId, int toSceneId)
    {
        // Follows parent links back by scene id and puts each edge at the front of finalPath,
        // stopping at the edge that leaves startSceneId; it always returns 1 when it ends.
        SceneNode tempNode = findedPathList.Find(e => e.curSceneID == nextNode.parentSceneID);

        finalPath.Insert(0, tempNode);
        if (tempNode.parentSceneID != startSceneId)
        {
            tempNode.logger();
            return CreatePath(tempNode, startSceneId, toSceneId);
        }
        else
        {
            DaltaVo.LogError("----------CreatePath End-------------", "PathFind");
            return 1;
        }
    }

    private int FindScene(int curSceneId, int toSceneId)
    {
        // Breadth-first over scenes: each call expands one scene's transfers, and the next scene
        // comes from the front of scenePathList. Recursion depth therefore equals the number of
        // scenes expanded, up to the cap of 100. Returns toSceneId on success and 0 otherwise.
        if (MaxFindTimes == 100)
        {
            MaxFindTimes = 0;
            return 0;
        }

        MaxFindTimes++;

        List<int> curElemList = MapSceneManager.instance.getMapInfo(curSceneId).elem;

        foreach (int elemId in curElemList)
        {
            int nextSceneId = GetTransferInfo(elemId).sceneId;

            if (nextSceneId == toSceneId)
            {
                MaxFindTimes = 0;
                SceneNode node = new SceneNode(curSceneId, nextSceneId, elemId);
                findedPathList.Add(node);
                return toSceneId;
            }
            else
            {
                SceneNode node = new SceneNode(curSceneId, nextSceneId, elemId);
                // Scenes already queued or already dequeued into findedPathList are not queued
                // again.
                if (!isInPathSceneList(node))
                {
                    scenePathList.Add(node);
                }
            }
        }

        if (scenePathList.Count > 0)
        {
            curSceneId = scenePathList[0].curSceneID;
            this.findedPathList.Add(scenePathList[0]);
            scenePathList.RemoveAt(0);
            return FindScene(curSceneId, toSceneId);
        }
        else
        {
            MaxFindTimes = 0;
            return 0;
        }
    }

    private bool isInPathSceneList(SceneNode node)
    {
        foreach (SceneNode tempnode in scenePathList)
        {
            // Scenes are matched by id, so a scene reached by another edge counts as queued.
            if (tempnode.curSceneID == node.curSceneID)
            {
                return true;
            }
        }
        return findedPathList.Exists(e => e.curSceneID == node.curSceneID);
    }

    public bool IsInTransferArea()
    {
        // True when the hero's grid cell lies inside any transfer rectangle of the current map,
        // edges included; Min and Max order the lt and rd corners so either corner order works.
        List<int> infos = MapSceneManager.instance.getMapInfo(MapSceneManager.curMapID).elem;

        foreach (int id in infos)
        {
            TransferTemplate transferInfo = GetTransferInfo(id);
            Range range = transferInfo.currentRange;
            float x1 = Mathf.Min(range.lt.x, range.rd.x);
            float y1 = Mathf.Min(range.lt.y, range.rd.y);
            float x2 = Mathf.Max(range.lt.x, range.rd.x);
            float y2 = Mathf.Max(range.lt.y, range.rd.y);
            Vector2 pos = PlayerManager.heroVO.curGridPos;
            if (pos.x <= x2 && pos.x >= x1 && pos.y <= y2 && pos.y >= y1)
            {
                return true;
            }
        }

        return false;
    }

    public TransferTemplate GetTransferInfo(int transferId)
    {
        // Searches the transfer table row by row and returns the default value when no row
        // matches.
        return this.TransferTpl.data.Find(e => e.transferId == transferId);
    }
}
