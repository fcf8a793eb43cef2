using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// HUD of a dungeon scene, opened by DungeonManager with the scene's mode (DUNGEON, BOSSHOME, BOOSEX,
/// BOOSWORLD, QIYU, DUNGEONTEAM): the quit question box (obej, its text in the "Label" child), the
/// end-of-run rewards, the team boss result and the world boss ranking.
/// </summary>
public class DungeonScenePlane : Panel
{
    public GameObject obej;
    public UIButton btnQuitOK;
    public UIButton btnQuitCancel;
    public EndComputPlane nEndPlane;
    public GameObject nWinPlane;
    public GameObject nLosePlane;
    public WorldBossRank nWorldBossRank;
    public ScrollInfoView nInfoView;
    private GameObject mSceneView;
    /// <summary>
    /// Set by KingOfPkPanel before it asks to quit; cleared when the question box closes.
    /// </summary>
    public string openFromKingOfPk = string.Empty;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnQuitOK).onClick = OnClickQuitOK;
        Pool.GetComponent<UIEventListener>(btnQuitCancel).onClick = OnClickQuitCancel;
    }

    public override void _FunPanel(string funType)
    {
        obej.SetActive(false);
        nEndPlane.gameObject.SetActive(false);
        nWinPlane.SetActive(false);
        nLosePlane.SetActive(false);
        nWorldBossRank.gameObject.SetActive(funType == "BOOSWORLD");
        ShowSceneView();
    }

    /// <summary>
    /// The scene's info rows in nInfoView: the floor map (scene type 1003) shows FloorScenceView's,
    /// the encounter map (scene type 1999) EncounterScenceView's.
    /// </summary>
    void ShowSceneView()
    {
        if (mSceneView != null)
        {
            Destroy(mSceneView);
            mSceneView = null;
        }
        int sceneType = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType;
        if (sceneType == 1003 || sceneType == 1999)
        {
            mSceneView = Pool.Get(sceneType == 1003 ? ResConfig.DUNGEONFLOORSCENCEVIEW : ResConfig.ENCOUNTER_SCENCE_VIEW, transform);
            mSceneView.GetComponent<DungeonSceneBase>().SetInfo(nInfoView);
        }
    }

    public void QuitBt()
    {
        obej.SetActive(true);
    }

    void OnClickQuitOK(GameObject go)
    {
        OnClickQuitCancel(go);
        // Boss home scenes are left through their own request; every other mode quits the dungeon.
        Facade.Instance.SendNotification(DungeonsCommand.NAME, null, nFunString == "BOSSHOME" ? "DUNGEONS_BOSSHOME_LEAVE" : "DUNGEONS_QUIT");
    }

    void OnClickQuitCancel(GameObject go)
    {
        obej.SetActive(false);
        openFromKingOfPk = string.Empty;
    }

    public void ShowEndPlane(DungeonRewardResp resp)
    {
        nEndPlane.gameObject.SetActive(true);
        nEndPlane.SetInfo(resp);
    }

    /// <summary>
    /// Team boss over: result 1 shows the win plane, any other the loss plane.
    /// </summary>
    public void PlayResult(byte result)
    {
        nWinPlane.SetActive(result == 1);
        nLosePlane.SetActive(result != 1);
    }

    public void SetWorldBoss()
    {
        nWorldBossRank.CreateItem();
    }
}
