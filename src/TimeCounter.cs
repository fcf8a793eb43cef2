/*
 * Asks ActivityManager to check online reward status right at Start and then every five seconds.
 */
using System.Collections.Generic;
using UnityEngine;

using PrireLin;
using PrireLin.Managers;
using PrireLin.Utils;

public class TimeCounter : MonoBehaviour
{
    public long wingcounttime;

    public Dictionary<long, int> countdownDic = new Dictionary<long, int>();

    private void Start()
    {
		InvokeRepeating("CheckOnlineRewardStatus", 0, 5);
    }
  
	void CheckOnlineRewardStatus()
	{
		ManagerTemplate<ActivityManager>.instance.CheckOnlineGetRewardStatus();
	}
}
