/*
 * Counts ticks and sends a heartbeat once the count exceeds TimeManager.HeartBeatTime; starting at
 * 100 shortens the wait before the first one.
 */
using UnityEngine;
using PrireLin.Interfaces;

//心跳间隔时间
public class HeartBeatDurationAction : ITickObject
{
    private short index = 100; 
    public void Update()
    {
        index++;
        if (index > TimeManager.HeartBeatTime)
        {
            index = 0;
            TimeManager.instance.HeartBeat();
        }
    }
}
