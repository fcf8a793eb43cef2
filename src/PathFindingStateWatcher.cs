/*
 * Shows or hides its own GameObject as path guidance starts and stops. It starts hidden, and a
 * started guide shows it only when a task is active and auto attack is off.
 */
using UnityEngine;

public class PathFindingStateWatcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
        OnStopPathGuide();
	}

    public void OnMiniMapPathGuide (params object[] args)
    {
        gameObject.active = true;
    }

    public void OnStopPathGuide(params object[] args)
    {
        gameObject.active = false;
    }

    public void OnStartPathGuide(params object[] args)
    {
        //加上非自动战斗打怪限制
        if (ManagerTemplate<TaskManager>.instance.ActiveTaskID > 0 && !FightManager.ENABLE_AUTO_ATK)
        {
            gameObject.active = true;
        }
    }
}
