/*
 * Measures the frame rate by counting frames and, once more than updateInterval seconds of real
 * time have passed, dividing the count by the elapsed time. OnGUI draws that rate beside
 * Application.targetFrameRate, the pVersion string and the playerCount value.
 */
using System;
using UnityEngine;

public class FPS : MonoBehaviour
{
    public string pVersion;
    public float updateInterval = 1f;

    private double lastInterval;

    private int frames;

    private int playerCount = 0;

    private double fps;

    private void Start()
    {
        this.lastInterval = Time.realtimeSinceStartup;

        this.frames = 0;
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(120f, 0f, 100f, 100f), "FPS:" + fps.ToString("f2") + "/" + Application.targetFrameRate);
        GUI.Label(new Rect(300f, 0f, 200f, 100f), "Version:" + GetVersion());
        GUI.Label(new Rect(600f, 0f, 100f, 100f), "Move Speed:" + playerCount);
    }

    string GetVersion()
    {
        return pVersion;
    }

    private void Update()
    {
        ++this.frames;

        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > this.lastInterval + this.updateInterval)
        {
            // For example, 58 frames counted over 1.02 seconds give 56.86. The counter and the
            // start of the interval are then reset.
            this.fps = this.frames / (timeNow - this.lastInterval);
            this.frames = 0;
            this.lastInterval = timeNow;
        }
    }
}
