/*
 * Measures the client frame rate. Update counts frames, and PlayFun resets the count, waits 10
 * seconds, then divides it by the elapsed server seconds and puts the result in a ClientFpsReq.
 * For example, 600 frames over 10 s gives 60. PlayGo starts the loop only once until Clear stops
 * it.
 */
using UnityEngine;
using System.Collections;

public class DefenseVirus : MonoBehaviour
{
    public static DefenseVirus In;
    long mCount = 0;
    long mCurShowCount = 0;
    bool nIsStart = false;
    // Use this for initialization
    void Start ()
    {
        if (In == null)
        {
            In = this;
        }
    }
    public void Clear()
    {
        nIsStart = false;
        StopAllCoroutines();
    }
    public void PlayGo(params object[] args)
    {
        if (!nIsStart)
        {
            nIsStart = true;
            StopAllCoroutines();
            StartCoroutine(PlayFun());
        }
    }

    IEnumerator PlayFun()
    {
        while (true)
        {
            mCount = 0;
            long lastTime = TimeManager.instance.CurServerTimeSec();
            yield return new WaitForSeconds(10);
            long timeDp = TimeManager.instance.CurServerTimeSec() - lastTime;

            // Guards the division when the server clock has not advanced during the wait.
            if (timeDp > 0)
            {
                NetProtocol.ClientFpsReq cfr = new NetProtocol.ClientFpsReq();
                mCurShowCount = mCount / timeDp;
                cfr.fps = (int)mCurShowCount;              
            }
            yield return 0;
        }
    }

	// Update is called once per frame
	void Update () 
    {
        mCount++;
	}
}
