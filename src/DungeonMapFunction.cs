/*
 * A dungeon HUD strip with a quit button and a FunctionContainer built from the UIManager function
 * group whose buildLocation is 99. OnEnable builds it except in scene type 10, keeping the
 * red-point nodes from the first non-empty build; OnDisable resets those nodes and forgets them.
 * Quitting depends on the scene: type 10 goes through the cross-battle panel; otherwise an open
 * DungeonScenePlane handles it; failing that, type 14 sends protocol message 32021 and other types
 * send the DUNGEONS_QUIT notification.
 */
using PrireLin.Managers;
using System.Collections.Generic;
using UnityEngine;

public class DungeonMapFunction : MonoBehaviour
{
    public UIButton btnQuitMap;

    public FunctionContainer funcContainer;

    private List<RedPointNode> mLastPointNode = new List<RedPointNode>();

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnQuitMap).onClick = new UIEventListener.VoidDelegate(this.OnClickbtnQuitMap);
    }

    private void OnEnable()
    {
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 10)
        {
            FunctionGroup function_group = ManagerTemplate<UIManager>.instance.FunctionGroupList.Find((FunctionGroup e) => e.ficfg.buildLocation == 99);
            List<RedPointNode> list = this.funcContainer.Build(function_group);
            // Build returns nodes only when the group differs from the one it last built, so
            // re-enabling with the same group yields an empty list.
            if (this.mLastPointNode.Count == 0)
            {
                this.mLastPointNode = list;
            }
        }
    }

    private void OnDisable()
    {
        for (int i = 0; i < this.mLastPointNode.Count; i++)
        {
            if (this.mLastPointNode[i] != null)
            {
                this.mLastPointNode[i].RestLastView();
            }
        }
        this.mLastPointNode.Clear();
    }

    private void OnClickbtnQuitMap(GameObject go)
    {
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType == 10)
        {
            CrossBattleScene crossBattleScene = (CrossBattleScene)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/CrossBattleScene");
            if (crossBattleScene != null)
            {
                crossBattleScene.QuitCrossBattle();
            }
        }
        else
        {
            DungeonScenePlane dungeonScenePlane = (DungeonScenePlane)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane");
            // This is Unity's object truth test, so a destroyed panel counts as absent.
            if (dungeonScenePlane)
            {
                dungeonScenePlane.QuitBt();
            }
            else
            {
                Config.SceneTemplate curMapInfo = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo();
                if (curMapInfo.sceneType == 14)
                {
                    ProtocolManager.instance.SendMessage(32021, null);
                    // Returning here keeps DUNGEONS_QUIT from being sent as well.
                    return;
                }
                PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_QUIT");
            }
        }
    }
}
