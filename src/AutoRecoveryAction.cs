/*
 * Counts ticks and, on every 72nd Update, resets the counter, runs the player's auto-recovery and,
 * if the hero is idle, checks item pickup at the hero's grid cell.
 */
using UnityEngine;
using PrireLin.Interfaces;

public class AutoRecoveryAction : ITickObject 
{
    int index = 0;
    public void Update()
    {
        index++;
        if (index == 72)
        {
            index = 0;
            ManagerTemplate<PlayerManager>.instance.UpdateAutoRecovery();
            if (PlayerManager.PlayerView.IsIdle())
            {
                MapItemManager.instance.CheckPickItem(PlayerManager.heroVO.curGridPos);
            }
        }
    }
}
