/*
 * Tick object whose Update does nothing; its private helper reports whether an active task exists
 * and resolves to a target monster.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Interfaces;

//自动打击状态处理，实际使用的是FightManager.AutoATKState
public class AutoATKStateAction : ITickObject
{
    private int index = 0;
    public void Update()
    {
    }

    private bool IsTaskActive()
    {
        // A task ID of 0 returns false before any target lookup.
        if (TaskManager.instance.ActiveTaskID == 0)
        {
            return false;
        }
        SceneMon TargetMonster = TaskManager.instance.GetTaskTargetMonsterData();
        return (TargetMonster == null ? false : true);
    }

}
