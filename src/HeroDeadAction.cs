/*
 * Runs the local hero's death handling after a delay. It clears auto attack, the current target,
 * path guidance, the active task and movement. It then shows the revive prompt with the killer's
 * name, unless the scene handles death itself.
 */
using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;
using UnityEngine;
using NetProtocol;
using PrireLin;
using PrireLin.Interfaces;

public class HeroDeadAction : ITickObject
{    
    private string mKillName;
    public HeroDeadAction(string killName)
    {
        this.mKillName = killName;
    }

    private int delayCount = 40;
    public void Update()
    {
        // Post-decrement compares the old value, so starting from 40 the body runs on the 42nd
        // Update; the tick object is removed first, so the body runs once.
        if (delayCount-- < 0)
        {
            JZWLBaseEngine.RemoveTickObject(this);

            FightManager.CleanAutoATKState();
            FightManager.instance.cleanCurTarget();
            PathGuideManager.instance.CancelPathGuide();
            ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
            PlayerManager.instance.CancelMove();

            var showRelive = true;
            var curMapInfo = MapSceneManager.instance.getCurMapInfo();
            // In scene type 10, an open CrossBattleScene panel shows its own death plane instead
            // of the revive prompt; scene type 1004 gets the cleanup but no prompt.
            if (curMapInfo.sceneType == 10)
            {
                var cbs = (CrossBattleScene)UIManager.instance.getPanel("UI/Prefab/Dungeons/CrossBattleScene");
                if (cbs != null)
                {
                    showRelive = false;
                    cbs.UpdateDeathPlane();
                }
            }

            if (curMapInfo.sceneType == 1004)
            {
                return;
            }

            if (showRelive)
            {
                UIManager.instance.ShowUIPanel("UI/Prefab/Revive/ReviveAlert", true);

                ReviveView view = UIManager.instance.getPanel("UI/Prefab/Revive/ReviveAlert") as ReviveView;

                // The killer name passed at construction is handed to the revive view.
                view.setKillName(mKillName);
            }
        }
    }
}
